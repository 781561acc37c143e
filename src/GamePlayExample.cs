using UnityEngine;

/// <summary>
/// In-app purchases through the store: the level unlock and the coin pack. Only a paid answer gives
/// what was bought.
/// </summary>
public class GamePlayExample : MonoBehaviour
{
	public string unlocklevelsid = "unlock_all_levels";

	public string boostid = "coin_pack";

	public int boostcoins = 10000;

	public void unlocklevels()
	{
		InAppBilling.Instance.Purchase(unlocklevelsid, OnUnlockLevels);
	}

	public void Boost()
	{
		InAppBilling.Instance.Purchase(boostid, OnBoost);
	}

	private void OnUnlockLevels(bool paid)
	{
		// Every level of the selected fighter becomes playable.
		if (paid)
		{
			PlayerPrefs.SetInt("HighestLevel" + PlayerPrefs.GetInt("selectedplayer"), GetComponent<MatchManagerScript>().levelcoins.Length - 1);
		}
	}

	private void OnBoost(bool paid)
	{
		if (paid)
		{
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + boostcoins);
		}
	}
}
