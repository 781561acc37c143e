using UnityEngine;

public class KillCharacter : StateMachineBehaviour {

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		if (animator.gameObject.tag == "Player") {
		} 

		else {
			animator.transform.GetComponent <EnemyAI> ().dead = true;
			animator.transform.GetComponent <EnemyAI> ().restartattack ();
		
		}


	}




}
