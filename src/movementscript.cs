/*
 * Moves forward 1.5 units per second along local z; restart returns the object to pos.
 */
using UnityEngine;

public class movementscript : MonoBehaviour
{
	public Vector3 pos;

	public movementscript ms;

	private void Start()
	{
		ms = this;
	}

	private void Update()
	{
		transform.Translate(Vector3.forward * 1.5f * Time.deltaTime);
	}

	public void restart()
	{
		transform.position = pos;
	}
}
