/*
 * Coordinates the AI fighters, which register themselves in AllEnemies. Every MaxTicketTimer
 * seconds, unless the player is counter-attacking, it sorts the list by distance to Player. The
 * nearest closeEnemiesThreshold go into CloseEnemies and the rest into FarEnemies, and one close
 * enemy picked at random attacks while the other close ones evade. Start tags this object
 * GameController, finds the Player-tagged object and assigns it as targetDestination to any
 * registered enemy lacking one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class GameManager : MonoBehaviour {
  
	public List <Transform>AllEnemies= new List <Transform>();
	public List <EnemyAI>CloseEnemies=new List <EnemyAI>();
	public List <EnemyAI>FarEnemies=new List <EnemyAI>();
    private class ObjectDistanceComparer : IComparer<Transform>
    {
        private Transform referenceObject;

        public ObjectDistanceComparer(Transform reference)
        {
            referenceObject = reference;
        }

        /// <summary>
        /// Orders by distance to the reference, nearest first. Equal distances return 0, and
        /// List.Sort is not stable, so tied enemies may land in either order.
        /// </summary>
        public int Compare(Transform x, Transform y)
        {
            float distanceX = Vector3.Distance(x.transform.position, referenceObject.transform.position);
            float distanceY= Vector3.Distance(y.transform.position, referenceObject.transform.position);
            int result = 0;
            if(distanceX<distanceY)
            {
                result = -1;
            } else if(distanceX>distanceY)
            {
                result = 1;
            }
            return result;
        }
    }
    public Transform Player;
	private CharacterMovement plStats;
	/// <summary>
	/// Upper limit on the size of CloseEnemies per round.
	/// </summary>
	public int closeEnemiesThreshold;
	private int _closeEnemiesCount;
	public float MaxTicketTimer=5.0f;
	public float tTimer;
	private ObjectDistanceComparer objectDistanceComparer;


	// Use this for initialization
	void Start () {
       
        gameObject.tag = "GameController";
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		if (AllEnemies.Count > 0) {
			for (int i = 0; i < AllEnemies.Count; i++) {
				if (!AllEnemies [i].GetComponent<EnemyAI> ().targetDestination) {
					AllEnemies [i].GetComponent<EnemyAI> ().targetDestination = Player;
				}

			}
		}
        this.objectDistanceComparer = new ObjectDistanceComparer(this.Player);
        plStats = Player.GetComponent <CharacterMovement> ();

    }
	
	// Update is called once per frame
	void Update () {
		// The ticket clock pauses while the player's counterAttacking flag is set, so roles are
		// not reshuffled then.
		if (!plStats.counterAttacking) {
			TicketTimers ();

		
		
		}
		
        


	}
	void TicketTimers(){

		// With MaxTicketTimer at 5, the first frame past 5 s clears both lists and reassigns
		// roles. The timer then restarts from 0, dropping the excess beyond 5.
		tTimer += Time.deltaTime;
		if (tTimer > MaxTicketTimer) {

			CloseEnemies.Clear ();
			FarEnemies.Clear ();

	
			TicketSystemForAI ();
			tTimer = 0;
		}
	}


	void TicketSystemForAI(){
		SortListOfEnemies ();
		float t = 0;
        // t is the smaller of the enemy count and the threshold. With 5 enemies and a threshold of
        // 3, indices 0 to 2 (the nearest) are close and 3 to 4 are far.
        if (AllEnemies.Count <= closeEnemiesThreshold)
        {
            t = AllEnemies.Count;
        } else
        {
            t = closeEnemiesThreshold;
        }
		if (AllEnemies.Count > 0) 
        {		
            for (int i = 0; i < AllEnemies.Count; i++)
            {
                if (i< t) 
                {
                    CloseEnemies.Add(AllEnemies[i].GetComponent<EnemyAI>());
                }
                else 
                {
                    FarEnemies.Add (AllEnemies[i].GetComponent<EnemyAI>());
                }
			}
			FindWhoAttacks();
        } else 
        {

        }
	}

    private void FindWhoAttacks()
    {
        float t = 0;
        if (AllEnemies.Count <= closeEnemiesThreshold)
        {
            t = AllEnemies.Count;
        }
        else
        {
            t = closeEnemiesThreshold;
        }

        // With int bounds the maximum is excluded, so randomEnemy runs from 0 to t−1. StateSwitch
        // checks AttackEnemy before EvadeMode. This method does not reset AttackEnemy on the
        // others; EnemyAI clears it after its attack.
        int randomEnemy = Random.Range(0, (int)t);
		for (int i = 0; i < t; i++) {
			CloseEnemies [i].EvadeMode = true;
		}

				CloseEnemies [randomEnemy].EvadeMode = false;
				CloseEnemies [randomEnemy].AttackEnemy = true;
				
		





    }

    /// <summary>
    /// Sorts in place, nearest to Player first.
    /// </summary>
    public void SortListOfEnemies()
    {
        this.AllEnemies.Sort(this.objectDistanceComparer);
    }


}
