/*
 * During the IK pass, pulls the left hand toward leftHandIKTarget's position and rotation. Both
 * weights come from the animator float lefthand_IK: 0 leaves the animation as is, and 1 pins the
 * hand.
 */
using UnityEngine;

public class IKHandler : MonoBehaviour {
	private Animator anim;
	public Transform leftHandIKTarget;
	// Use this for initialization
	void Start () {
		anim = GetComponent <Animator>();
	}
	
	void OnAnimatorIK() {
		float lefthandw = anim.GetFloat ("lefthand_IK");
		anim.SetIKPositionWeight (AvatarIKGoal.LeftHand, lefthandw);
		anim.SetIKPosition (AvatarIKGoal.LeftHand, leftHandIKTarget.position);

		anim.SetIKRotationWeight (AvatarIKGoal.LeftHand, lefthandw);
		anim.SetIKRotation (AvatarIKGoal.LeftHand, leftHandIKTarget.rotation);

	
	
	
	}
}
