/*
 * When an animator state exits, clears currentlyAttacking. For a GameObject tagged exactly Enemy
 * it clears EnemyAI.attackingplayer and stops the attack on its target's CharacterMovement. For
 * any other tag it clears that object's own counterAttacking and stops its attack.
 */
using UnityEngine;

public class DisableAttack : StateMachineBehaviour {

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		animator.SetBool ("currentlyAttacking", false);
		if (animator.gameObject.tag == "Enemy") {
			if (animator.transform.GetComponent <EnemyAI>() != null) {
				animator.transform.GetComponent<EnemyAI> ().attackingplayer = false;
				animator.transform.GetComponent <EnemyAI> ().targetEnemy.GetComponent <CharacterMovement> ().stopcurrentattacking ();
			}
		
		} else {
			if (animator.transform.GetComponent <CharacterMovement>() != null) {
				animator.transform.GetComponent <CharacterMovement> ().counterAttacking = false;
				animator.transform.GetComponent <CharacterMovement> ().stopcurrentattacking ();
			}
		
		}
	
	
	
	
	}




}
