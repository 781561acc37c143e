/*
 * Camera rig built on FollowTarget. Awake finds the child camera and its parent pivot, and outside
 * play mode each frame calls Follow and clears the camera's local x and y.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Pivot : FollowTarget
{
	protected Transform cam;

	protected Transform pivot;

	protected Vector3 lastTargetPosition;

	protected virtual void Awake()
	{
		cam = GetComponentInChildren<Camera>().transform;
		pivot = cam.parent;
	}

	protected override void Start()
	{
		base.Start();
	}

	protected virtual void Update()
	{
		if (!Application.isPlaying)
		{
			if (target != null)
			{
				Follow(999f);
				lastTargetPosition = target.position;
			}
			if ((Mathf.Abs(cam.localPosition.x) > 0.5f) || (Mathf.Abs(cam.localPosition.y) > 0.5f))
			{
				cam.localPosition = Vector3.Scale(cam.localPosition, Vector3.forward);
			}
			// Scaling by Vector3.forward keeps only z, so (0.7, 0.2, -3) becomes (0, 0, -3). This
			// runs every edit-mode frame whatever the check above found.
			cam.localPosition = Vector3.Scale(cam.localPosition, Vector3.forward);
		}
	}

	protected override void Follow(float deltaTime)
	{
	}
}
