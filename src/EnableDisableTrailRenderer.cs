using UnityEngine;

public class EnableDisableTrailRenderer : MonoBehaviour {

    private Animator anim;
    private TrailRenderer tr;
	// Use this for initialization
	void Start () {
        tr = GetComponent<TrailRenderer>();
        anim = GetComponentInParent<CharacterMovement>().transform.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        if (anim.GetBool("currentlyAttacking"))
        {
            tr.enabled = true;
        }
        else
        {
            tr.enabled = false;
        }
	}
}
