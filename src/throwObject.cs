/*
 * Pushes this object along the player's facing on start and calls EnemyAI.gothitbyweapon on any
 * collider named Enemy. After 3 seconds it hands control back to TakeAwayWeapon so the object can
 * be picked up again.
 */
using UnityEngine;

public class throwObject : MonoBehaviour
{
	public float thrust;

	public Rigidbody rb;

	public GameObject Player;

	private void Start()
	{
		GetComponent<TakeAwayWeapon>().enabled = false;
		enabled = true;
		Player = GameObject.FindGameObjectWithTag("Player");
		Player.GetComponent<CharacterMovement>().takeaway = false;
		rb = GetComponent<Rigidbody>();
		once();
		Invoke("takeawaymode", 3f);
	}

	private void once()
	{
		rb.AddForce(Player.transform.forward * thrust);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (enabled && other.gameObject.name == "Enemy")
		{
			Debug.Log(other.gameObject.name);
			other.GetComponent<EnemyAI>().gothitbyweapon();
		}
	}

	private void takeawaymode()
	{
		GetComponent<TakeAwayWeapon>().enabled = true;
		enabled = false;
	}
}
