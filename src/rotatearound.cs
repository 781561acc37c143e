/*
 * Orbits the pivot around world up at 20 degrees per second.
 */
using UnityEngine;

public class rotatearound : MonoBehaviour
{
	public GameObject pivot;

	private void Update()
	{
		transform.RotateAround(pivot.transform.position, Vector3.up, 20f * Time.deltaTime);
	}
}
