/*
 * Holds an Inspector-editable list pairing player and enemy animation names, each with a float
 * offset.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AnimationsBase {
    public string playerAnimName;
    public string enemAnimName;
    public float offset;

};
	public class HandleAnimations : MonoBehaviour {

	


	public List<AnimationsBase> AnimationsList = new List<AnimationsBase>();



}
