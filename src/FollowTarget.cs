/*
 * Base for components that track a Transform. Subclasses supply Follow, and the base keeps the
 * target, finding the object tagged Player when autoTargetPlayer is on.
 */
using UnityEngine;

public abstract class FollowTarget : MonoBehaviour
{
	[SerializeField]
	public Transform target;

	[SerializeField]
	private bool autoTargetPlayer = true;

	public Transform Target => target;

	protected virtual void Start()
	{
		if (autoTargetPlayer)
		{
			FindTargetPlayer();
		}
	}

	private void FixedUpdate()
	{
		// This search repeats every physics step while the target is missing or inactive.
		// FindTargetPlayer acts only when target is null, so an inactive but non-null target is
		// kept.
		if (autoTargetPlayer && ((target == null) || !target.gameObject.activeSelf))
		{
			FindTargetPlayer();
		}
		if ((target != null) && (target.GetComponent<Rigidbody>() != null) && !target.GetComponent<Rigidbody>().isKinematic)
		{
			Follow(Time.deltaTime);
		}
	}

	public void FindTargetPlayer()
	{
		if (target == null)
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if (player)
			{
				SetTarget(player.transform);
			}
		}
	}

	public virtual void SetTarget(Transform newTransform)
	{
		target = newTransform;
	}

	protected abstract void Follow(float deltaTime);
}
