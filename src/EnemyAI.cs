/*
 * Drives one AI fighter. Each frame it reads the match state from the PlayerPrefs key matchstarted
 * and eases displayed health toward DestinationHealth. While alive and not reacting to a hit, it
 * steers a NavMeshAgent toward targetDesPos, turns to face targetEnemy and feeds the agent's
 * velocity to the animator. It adds itself to GameManager.AllEnemies at Start, and GameManager
 * later sets AttackEnemy or EvadeMode. StateSwitch turns those flags into a destination, and
 * FindDestination runs the attack clock that opens a counter window on the target's
 * CharacterMovement and then plays a random attack. Coroutines land the hit after a delay and
 * restore evade mode, while Invoke chains toggle enemycounterattack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemyAI : MonoBehaviour {

	public bool dead;
	public bool gettingHit;
	public UISprite enemyhealth;
	/// <summary>
	/// Entered in degrees; Start converts it to radians in place.
	/// </summary>
	public float deadZone = 5.0f;
	public float turnSpeed=3.0f;
	public float distanceToAttack=4.0f;
	public float agentMoveSpeed = 0.8f;
	/// <summary>
	/// Both of these are compared against attackTimer, which only grows while in attack mode and
	/// within distanceThreshold. Past counterAttackWindow the target may counter, and past
	/// attackRate an attack plays. With the defaults of 4 and 4, both thresholds are crossed on the
	/// same frame.
	/// </summary>
	public float attackRate=4.0f;
	public float counterAttackWindow=4.0f;
	/// <summary>
	/// Damage lowers DestinationHealth. For an Enemy, Update then eases Health down toward it, so
	/// the bar drains over several frames.
	/// </summary>
	public float Health=100;
	public float DestinationHealth=100;
	/// <summary>
	/// Start sets the agent's stopping distance to 0.9 below this value. With the default of 3 the
	/// agent halts at 2.1, inside the range FindDestination checks.
	/// </summary>
	public float distanceThreshold=3.0f;
	public float evadeTime=5.0f;
	private NavMeshAgent agent;
	private Animator anim;
	public bool attackingplayer;
	public Transform targetEnemy;
	public Transform targetDestination;
	private bool hasDestination;
	public Vector3 targetDesPos;
	private Vector3 lookPos;
	public bool AttackEnemy;
	public bool EvadeMode;
	private float attackTimer;
	private float evadeT;
	public bool interrupted;
	private bool currentlyAttacking;
	public GameObject counterAttackIndicator;
	private GameManager gm;
	public AudioClip punchclip,gethitclip,deadsound,endbell;
	public AudioSource fightaudiosource,gethitaudiosource;
	public GameObject particle1;

	/// <summary>
	/// Toggled by the Invoke chain begun in Start: on after 5 s, off 10 s later, on again 15 s
	/// after that, and so on. Only objects tagged Enemy ever set it.
	/// </summary>
	public bool enemycounterattack=false;

	// Use this for initialization
	void Start () {
		if (tag == "enemy") {
			Health = 100;
			DestinationHealth = 100;
			enemyhealth.fillAmount = Health / 100;
		}

		// Sources left unset in the Inspector are found by scene object name; if no object has
		// that name, the GetComponent call throws.
		if (fightaudiosource == null) {
			fightaudiosource = GameObject.Find ("fight sounds").GetComponent <AudioSource> ();


		}


		if (gethitaudiosource == null) {
			gethitaudiosource = GameObject.Find ("Bellsound").GetComponent <AudioSource> ();


		}
		
		agent = GetComponentInChildren<NavMeshAgent> ();
		anim =GetComponent <Animator>();
		SetupAnimator ();
		// Rotation is left to LookAtTheTarget, so the agent only moves the position.
		agent.updateRotation = false;
		agent.speed = agentMoveSpeed;
		agent.stoppingDistance = distanceThreshold - 0.9f;
		deadZone *= Mathf.Deg2Rad;

		// Until StateSwitch picks a goal, the agent's destination is its own position.
		targetDesPos = transform.position;
		gm = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager>();
		// An object tagged GameController must exist at this point, or the lookup throws.
		gm.AllEnemies.Add (this.transform);

        if (tag == "Enemy")
        {

            counterAttackIndicator.SetActive(false);
            // touchZones[3] is enabled in FindDestination when a counter window opens and disabled
            // whenever it closes.
            GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController>().touchZones[3].disableGui = true;
        }

		// Starts the counterattacking and noncounterattackingmode cycle.
		Invoke ("counterattacking", 5f);
    
    
        
      
	
	
	
	
	
	
	
	
	}
	
    
	// Update is called once per frame
	void Update () {

        // matchstarted values 1 and 2 freeze this fighter by setting dead; only 0 lets the fight
        // logic below run.
        if (PlayerPrefs.GetInt("matchstarted") == 1)
        {
            dead = true;
            if (tag == "Enemy"  )
            {
                anim.Play("victory");

            }
            else
            {
                Invoke("countdownanim", 2.0f);
            }

        }

        if (PlayerPrefs.GetInt("matchstarted") == 2)
        {
            dead = true;

            if (tag == "Enemy")
            {
                anim.Play("dead");
            }
            else
            {
                Invoke("countdownanim", 2.0f);
            }

        }
        // Setting matchstarted to 2 makes this branch run once; from the next frame on, the frozen
        // path above takes over. The bell sounds 2 s after the death sound.
        if (Health <= 0 && PlayerPrefs.GetInt("matchstarted") == 0)
        {
            anim.Play("dead");
            fightaudiosource.clip = deadsound;
            fightaudiosource.pitch = 0.8f;
            fightaudiosource.Play();
            Invoke("endingBell", 2.0f);
            PlayerPrefs.SetInt("matchstarted", 2);
        }

        if (tag == "Enemy")
        {

            // Lerp closes a fraction of the gap each frame. For example, Health 100,
            // DestinationHealth 95 and deltaTime 0.02 give 99.9. The check means Health only ever
            // moves down.
            if (DestinationHealth < Health)
            {
                Health = Mathf.Lerp(Health, DestinationHealth, Time.deltaTime);

            }

            // fillAmount takes 0 to 1, hence the division by the 100 maximum.
            enemyhealth.fillAmount = Health / 100;
        }
		if (!dead) {

			// During a hit reaction the fighter does not move, turn or change state; CloseGetHit
			// clears the flag after 1 s.
			if (gettingHit) {
				return;

			}
			currentlyAttacking = anim.GetBool ("currentlyAttacking");
			FindDestination ();
			LookAtTheTarget ();
			HandleMovementAnimation ();
			// Roles are not switched mid-attack; DisableAttack clears the animator flag when the
			// attack state exits.
			if (!currentlyAttacking) {
				StateSwitch ();

			}

		} else {
            // Once frozen, an Enemy still in AllEnemies hides its indicator and the touch zone
            // every frame. The null check covers a missing cf object.
            if (gm.AllEnemies.Contains (transform) && tag=="Enemy") {
                counterAttackIndicator.SetActive(false);
                if (GameObject.FindGameObjectWithTag("cf") != null)
                {
                    GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController>().touchZones[3].disableGui = true;
                }
            }

		
		
		
		}


	
	
	}

	
	/// <summary>
	/// Attack mode chases targetEnemy. Evade mode depends on the distance to targetDestination.
	/// Within distanceToAttack and beyond 2 units, it keeps one evade point for evadeTime seconds
	/// and then picks another. Within 2 units it backs off 4 units. Outside distanceToAttack it
	/// walks to targetDestination. With the default of 4, a distance of 3 evades, 1.5 retreats and
	/// 5 approaches.
	/// </summary>
	void StateSwitch(){		
		if (AttackEnemy) {
			targetDesPos = targetEnemy.position;
		} else if (EvadeMode) {
			float dis = Vector3.Distance (transform.position, targetDestination.position);
			if (dis < distanceToAttack) {
                if (dis > 2)
                {
                    if (!hasDestination)
                    {
                        targetDesPos = CreateEvadePos();
                        hasDestination = true;

                    }
                    evadeT += Time.deltaTime;
                    if (evadeT > evadeTime)
                    {
                        hasDestination = false;
                        evadeT = 0;
                    }
                }
                else
                {
                    targetDesPos = transform.position + -transform.forward * 4;
                }
        
        
        }
        else
        {
				targetDesPos = targetDestination.position;
			}
		}
	
	
	
	
	
	}

	/// <summary>
	/// An enemy not in CloseEnemies stays put, and this also resets targetDesPos. One in
	/// CloseEnemies moves 2 units toward the first other EnemyAI within a 10-unit sphere. If there
	/// is none, randomDir stays zero and the result is the current position.
	/// </summary>
	Vector3 CreateEvadePos(){
		
		Vector3 targetPos=Vector3.zero;

        if (!gm.CloseEnemies.Contains(this))
        {
            targetDesPos = transform.position;
            targetPos = targetDesPos;
        }
        else
        {
            Vector3 randomDir=Vector3.zero;
            Collider[] enemies = Physics.OverlapSphere(transform.position, 10);
            if (enemies.Length > 0)
            {
                for (int i = 0; i < enemies.Length; i++)
                {
                    if ((enemies[i].GetComponent<EnemyAI>()) && enemies[i].gameObject != gameObject)
                    {
                        randomDir =  (enemies[i].transform.position- transform.position).normalized;
                        break;
                    }
                }
            }
            else
            {
                Debug.Log("no collider found");
            }
            targetPos = transform.position + randomDir * 2;
        }

		return targetPos;
	
	
	}

	/// <summary>
	/// The destination is re-sent every frame. The attack clock runs only while the target's
	/// locktarget is set. Outside distanceThreshold, an Enemy turns the indicator and touch zone
	/// off.
	/// </summary>
	void FindDestination(){
		float dis = Vector3.Distance (transform.position, targetDesPos);
		agent.SetDestination (targetDesPos);
		if (targetEnemy.GetComponent <CharacterMovement> ().locktarget) {
			if (dis < distanceThreshold) {
				if (AttackEnemy) {

                    attackTimer += Time.deltaTime;

						// Unless CounterAttackInteruption was called, the target is told each
						// frame that it may counter. An Enemy also hands over its animator and
						// shows the indicator.
						if (attackTimer > counterAttackWindow && !interrupted) {
							CharacterMovement cm = targetEnemy.GetComponent<CharacterMovement> ();
							cm.EnableCounterAttack (true);


							if (tag == "Enemy") {
								cm.counterEnAnim = anim;
								counterAttackIndicator.SetActive (true);
								GameObject.FindGameObjectWithTag ("cf").GetComponent<TouchController> ().touchZones [3].disableGui = false;
							}
						// With enemycounterattack off, an Enemy attacks once attackTimer passes
						// attackRate. With it on, the else branch runs instead.
						if (!enemycounterattack) {
							if (tag == "Enemy") {

								if (attackTimer > attackRate) {
									targetEnemy.GetComponent <CharacterMovement> ().EnableCounterAttack (false);

									counterAttackIndicator.SetActive (false);
                                        GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController>().touchZones[3].disableGui = true;

									
									// Two Random.Range(0, 3) draws pick one of eight attack
									// states: j picks a group and k picks the move. In group 0, k
									// = 0 gives Attack_1, while k = 1 or 2 gives Attack_4, so
									// Attack_4 is twice as likely.
									int  j = UnityEngine.Random.Range (0, 3);

									if (j == 0) {
										int k = UnityEngine.Random.Range (0, 3);
										if (k == 0) {
											anim.Play ("Combat_1_Attack_1");
										} else {
											anim.Play ("Combat_1_Attack_4");
										}
									} else if (j == 1) {
										int k = UnityEngine.Random.Range (0, 3);
										if (k == 0) {
											anim.Play ("Combat_1_Attack_2");
										}else if (k == 1) {
											anim.Play ("Combat_1_Attack_7");
										} else {
											anim.Play ("Combat_1_Attack_5");
										}
									} else if (j == 2) {
										int k = UnityEngine.Random.Range (0, 3);
										if (k == 0) { 
											anim.Play ("Combat_1_Attack_3");
										} else if (k == 1) {
											anim.Play ("Combat_1_Attack_8");
										} else {
											anim.Play ("Combat_1_Attack_6");
										}											

									
									
									}


									



									// Resetting the clock and dropping attack mode stops
									// StateSwitch from chasing.
									attackTimer = 0;

									AttackEnemy = false;

									// waitToHit keeps the coroutine pair from starting again until
									// OpenEvadeMode clears it 1 s later. PlayHit lands 0.45 s
									// after the attack animation starts.
									if(!waitToHit){

									StartCoroutine (OpenEvadeMode (1f));

									StartCoroutine(PlayHit(.45f));
									waitToHit = true;


		

										}
									

									
								}


							}

						} else {
							// The attack is skipped: the touch zone is hidden, particleenabled is
							// scheduled for 3 s later, and the target's TestingReverseAttack is
							// called.
							if (tag == "Enemy") {
                                    GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController>().touchZones[3].disableGui = true;
                                Invoke ("particleenabled", 3.0f);

                                targetEnemy.GetComponent<CharacterMovement> ().TestingReverseAttack ();
								
							}
						}




					}






				} else {
												
				}
			} else {
				if (tag == "Enemy") {
					counterAttackIndicator.SetActive (false);
                        GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController>().touchZones[3].disableGui = true;
                }
			}
		}
	
	
	}
    private bool waitToHit;
    /// <summary>
    /// Casts a 2-unit ray forward from 1 unit above the origin. Only a hit on a CharacterMovement
    /// plays its hit animation and both sounds, and spawns particle1 1.5 units above the victim.
    /// </summary>
    IEnumerator PlayHit(float delay){
		yield return new WaitForSeconds (delay);
		Vector3 origin = transform.position + Vector3.up;
		Vector3 dir = transform.forward;
		RaycastHit hit;
		if(Physics.Raycast(origin,dir,out hit,2)){
			if (hit.transform.GetComponent<CharacterMovement> ()) {
				hit.transform.GetComponent<CharacterMovement> ().PlayHitAnim ();
				Debug.Log ("i got hit");
				fightaudiosource.clip = punchclip;
				
					gethitaudiosource.clip = gethitclip;
				
				fightaudiosource.Play ();
				gethitaudiosource.Play ();
				Instantiate (particle1, hit.transform.position + new Vector3 (0, 1.5f, -0.1f), hit.transform.rotation);
			}
		}



	}


    
    
    IEnumerator OpenEvadeMode(float delay){
		yield return new WaitForSeconds (delay);
		EvadeMode = true;
        waitToHit = false;
	}

	IEnumerator CloseGetHit(float delay){
		yield return new WaitForSeconds (delay);
		gettingHit = false;
	}


	/// <summary>
	/// An Enemy picks hit_1 or hit_2 with equal odds, since Range(0, 2) yields 0 or 1. Any other
	/// tag plays faint. gettingHit pauses the AI in Update for 1 s.
	/// </summary>
	public void PlayHitAnim(){
		
		if (tag == "Enemy") {
			
				int k = UnityEngine.Random.Range (0, 2);
			if (k < 1) {
				anim.Play ("hit_1");
			} else {
				anim.Play ("hit_2");
			}
		
		}
		else{
			anim.Play ("faint");
		
		}
        gettingHit = true;
        StartCoroutine(CloseGetHit(1f));
	}




	/// <summary>
	/// While interrupted is set, FindDestination no longer opens the counter window.
	/// </summary>
	public void CounterAttackInteruption(){

		interrupted = true;
	
	}

	/// <summary>
	/// Zeroing y keeps the turn around the vertical axis. Slerp by deltaTime × turnSpeed eases the
	/// rotation rather than snapping it.
	/// </summary>
	void LookAtTheTarget(){
		
		lookPos = targetEnemy.position;

		Vector3 dir = lookPos-transform.position;
		dir.y = 0;
		Quaternion targetRot = Quaternion.LookRotation (dir);
		transform.rotation = Quaternion.Slerp (transform.rotation,targetRot, Time.deltaTime * turnSpeed);
	
	
	}

	/// <summary>
	/// Local space makes z the forward component and x the sideways one. Doubling means the default
	/// speed of 0.8 straight ahead gives a Forward of about 1.6, damped over 0.4 s.
	/// </summary>
	void HandleMovementAnimation(){
		Vector3 temp = transform.InverseTransformDirection (agent.desiredVelocity);
		temp *= 2;	
		anim.SetFloat ("Forward", temp.z,0.4f,Time.deltaTime);
		anim.SetFloat ("Sideways", temp.x,0.4f,Time.deltaTime);


	
	}


    /// <summary>
    /// GetComponentsInChildren includes the root Animator, hence the a != anim check. The first
    /// other Animator's avatar is copied to the root and that Animator is destroyed. With no such
    /// child, nothing changes.
    /// </summary>
    public void SetupAnimator()
    {
        anim = GetComponent<Animator>();

        Animator[] childAnimators = GetComponentsInChildren<Animator>();
        foreach (Animator a in childAnimators)
        {
            if (a != anim)
            {
                anim.avatar = a.avatar;
                Destroy(a);
                break;
            }
        }
    }


	/// <summary>
	/// KillCharacter calls this on entering its state; if health remains, dead is cleared 3 s later
	/// and the AI resumes.
	/// </summary>
	public void restartattack(){
		if (Health > 0) {
			Invoke ("restartdead",3f);
		}
	
	
	}

	public void restartdead(){
		dead = false;
	}

	/// <summary>
	/// Each call lowers DestinationHealth by 5 (100 becomes 95). Once Health falls to 0 or below,
	/// the death branch in Update runs.
	/// </summary>
	public void gothitbyweapon(){

		Debug.Log ("gothitbyweapon");
		GetComponent<Animator> ().Play ("fall");
		DestinationHealth = DestinationHealth - 5;
		Instantiate (particle1, transform.position + new Vector3 (0, 1.5f, -0.1f), transform.rotation);
	
	
	}

	public void counterattacking(){
		if (tag == "Enemy") {
			enemycounterattack = true;
			Invoke ("noncounterattackingmode", 10f);
		}
	
	}

	/// <summary>
	/// Each half reschedules the other, giving 10 s on and 15 s off. Other tags end the chain at
	/// the first call.
	/// </summary>
	public void noncounterattackingmode(){

		if (tag == "Enemy") {
			enemycounterattack = false;
			Invoke ("counterattacking", 15f);
		}

	}
	public void endingBell(){
		gethitaudiosource.clip = endbell;
		gethitaudiosource.Play ();
	
	
	
	
	}

	/// <summary>
	/// Rebuilds the cached animator after EnemySelected swaps the avatar.
	/// </summary>
	public void resetAnimator(){
		anim = GetComponent <Animator> ();
		SetupAnimator ();
	}

	/// <summary>
	/// Scheduled from the counter branch of FindDestination; plays the hit sound and spawns
	/// particle1 on the target.
	/// </summary>
	public void particleenabled(){
		gethitaudiosource.clip = gethitclip;
		gethitaudiosource.Play ();
		Instantiate (particle1, targetEnemy.transform.position, targetEnemy.transform.rotation);
	
	}

	public void countdownanim(){

		anim.Play ("countdown");
	}






}
