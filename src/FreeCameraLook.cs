using UnityEngine;

/// <summary>
/// The camera rig on "Camera Holder": a Pivot that moves after its target, the player.
/// </summary>
public class FreeCameraLook : Pivot
{
	public float moveSpeed = 5f;

	protected override void Follow(float deltaTime)
	{
		transform.position = Vector3.Lerp(transform.position, target.position, deltaTime * moveSpeed);
	}
}
