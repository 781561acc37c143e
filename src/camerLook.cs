/*
 * Holds a target reference, and Update does no work.
 */
using UnityEngine;

public class camerLook : MonoBehaviour
{
	public Transform target;

	private void Update()
	{
	}
}
