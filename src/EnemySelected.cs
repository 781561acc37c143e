/*
 * Deactivates every Players entry, activates the one at the PlayerPrefs index EnemySelected,
 * assigns the matching avatar, and has EnemyAI redo its animator setup.
 */
using UnityEngine;

public class EnemySelected : MonoBehaviour {

	public GameObject[] Players;
	public Avatar[] playeravatar;
	// Use this for initialization
	void Awake () {

	}

	public void EnemyEnabled(){
		foreach(GameObject player in Players){
			player.SetActive(false);

		}
		Players [PlayerPrefs.GetInt ("EnemySelected")].SetActive (true);
		GetComponent <Animator> ().avatar = playeravatar [PlayerPrefs.GetInt ("EnemySelected")];
		GetComponent <EnemyAI> ().resetAnimator ();
	
	}

		public void EnemyDisabled(){
		foreach(GameObject player in Players){
			player.SetActive(false);

		}
	
	}


}
