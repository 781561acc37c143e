// Stand-in for the store's billing service, which can't be had here: every purchase is answered unpaid.
using System;
using UnityEngine;

public class InAppBilling
{
	public static InAppBilling Instance = new InAppBilling();

	public virtual void Purchase(string productId, Action<bool> onResult)
	{
		Debug.Log("Store: " + productId + " not paid");
		onResult(false);
	}
}
