/*
 * While the player stays in this trigger, this sets CharacterMovement's takeaway flag, stores this
 * object's tag and shows touch zone 4 of the TouchController tagged cf. Leaving the trigger undoes
 * all three.
 */
using UnityEngine;

public class TakeAwayWeapon : MonoBehaviour
{
	private void Start()
	{
		// Touch zone 4 starts hidden.
		if (GameObject.FindGameObjectWithTag("cf") != null)
		{
			GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController>().touchZones[4].disableGui = true;
		}
	}

	private void OnTriggerStay(Collider playerCollider)
	{
		// The enabled check matters because throwObject disables this component after a throw, and
		// trigger messages still reach disabled components.
		if (enabled && playerCollider.tag == "Player")
		{
			playerCollider.gameObject.GetComponent<CharacterMovement>().takeaway = true;
			playerCollider.gameObject.GetComponent<CharacterMovement>().tagobject = tag;
			GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController>().touchZones[4].disableGui = false;
		}
	}

	private void OnTriggerExit(Collider playerCollider)
	{
		if (playerCollider.tag == "Player")
		{
			playerCollider.gameObject.GetComponent<CharacterMovement>().takeaway = false;
			playerCollider.gameObject.GetComponent<CharacterMovement>().tagobject = null;
			GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController>().touchZones[4].disableGui = true;
		}
	}
}
