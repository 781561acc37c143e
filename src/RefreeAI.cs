/*
 * Runs an NPC that turns toward targetEnemy and walks on a NavMeshAgent. Update first checks the
 * matchstarted preference for a victory or dead end state. Then, unless the NPC is being hit, it
 * steers, turns and feeds the agent's velocity to the animator. StateSwitch picks targetDesPos
 * from AttackEnemy or EvadeMode, FindDestination times attacks against the enemy's
 * CharacterMovement, and Start adds the object to GameManager.AllEnemies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class RefreeAI : MonoBehaviour
{
	/// <summary>
	/// Set in degrees; Start converts it to radians once.
	/// </summary>
	public float deadZone = 5f;

	public float turnSpeed = 3f;

	public float distanceToAttack = 3f;

	public float agentMoveSpeed = 0.8f;

	public float attackRate = 4f;

	public float counterAttackWindow = 4f;

	public float distanceThreshold = 3f;

	public float evadeTime = 5f;

	public bool dead;

	public bool gettingHit;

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

	private GameManager gm;

	private void Start()
	{
		agent = GetComponentInChildren<NavMeshAgent>();
		anim = GetComponent<Animator>();
		SetupAnimator();
		agent.updateRotation = false;
		agent.speed = agentMoveSpeed;
		// The agent stops 0.9 units short of distanceThreshold, which is 2.1 with the default 3,
		// so an agent that has arrived passes FindDestination's distance check.
		agent.stoppingDistance = distanceThreshold - 0.9f;
		deadZone *= Mathf.Deg2Rad;
		targetDesPos = transform.position;
		gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
		gm.AllEnemies.Add(transform);
		Invoke("counterattacking", 5f);
	}

	private void Update()
	{
		// Values 1 and 2 both set dead, which stops the AI logic below for as long as the value
		// holds.
		if (PlayerPrefs.GetInt("matchstarted") == 1)
		{
			dead = true;
			anim.Play("victory");
		}
		if (PlayerPrefs.GetInt("matchstarted") == 2)
		{
			dead = true;
			anim.Play("dead");
		}
		if (!dead)
		{
			if (!gettingHit)
			{
				// While the animator reports an attack, StateSwitch is skipped so the destination
				// stays put.
				currentlyAttacking = anim.GetBool("currentlyAttacking");
				FindDestination();
				LookAtTheTarget();
				HandleMovementAnimation();
				if (!currentlyAttacking)
				{
					StateSwitch();
				}
			}
		}
	}

	/// <summary>
	/// AttackEnemy wins over EvadeMode. In evade mode, if targetDestination is within
	/// distanceToAttack and more than 2 units away, an evade position is kept for evadeTime seconds
	/// before a new one is chosen. Within 2 units, the NPC backs 4 units behind itself. Farther
	/// away, it heads for targetDestination.
	/// </summary>
	private void StateSwitch()
	{
		if (AttackEnemy)
		{
			targetDesPos = targetEnemy.position;
		}
		else if (EvadeMode)
		{
			float dis = Vector3.Distance(transform.position, targetDestination.position);
			if (dis < distanceToAttack)
			{
				if (dis > 2f)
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
						evadeT = 0f;
					}
				}
				else
				{
					targetDesPos = transform.position + -transform.forward * 4f;
				}
			}
			else
			{
				targetDesPos = targetDestination.position;
			}
		}
	}

	/// <summary>
	/// Returns and stores the current position, so an evade step holds the character where it is.
	/// </summary>
	private Vector3 CreateEvadePos()
	{
		targetDesPos = transform.position;
		return targetDesPos;
	}

	/// <summary>
	/// Attack timing runs only while the enemy's locktarget is set and this object is within
	/// distanceThreshold of its destination. Until attackTimer passes counterAttackWindow, or while
	/// interrupted is set, it calls the enemy's TestingReverseAttack each frame. After that, once
	/// attackTimer also passes attackRate, the timer resets and AttackEnemy clears.
	/// </summary>
	private void FindDestination()
	{
		float dis = Vector3.Distance(transform.position, targetDesPos);
		agent.SetDestination(targetDesPos);
		if (targetEnemy.GetComponent<CharacterMovement>().locktarget)
		{
			if (dis < distanceThreshold)
			{
				if (AttackEnemy)
				{
					attackTimer += Time.deltaTime;
					if (attackTimer > counterAttackWindow && !interrupted)
					{
						if (attackTimer > attackRate)
						{
							attackTimer = 0f;
							AttackEnemy = false;
						}
					}
					else
					{
						Invoke("particleenabled", 3f);
						targetEnemy.GetComponent<CharacterMovement>().TestingReverseAttack();
					}
				}
			}
		}
	}

	private IEnumerator PlayHit(float delay)
	{
		yield return new WaitForSeconds(delay);
		Vector3 origin = transform.position + Vector3.up;
		Vector3 dir = transform.forward;
		RaycastHit hitInfo;
		if (Physics.Raycast(origin, dir, out hitInfo, 2f) && hitInfo.transform.GetComponent<CharacterMovement>())
		{
			hitInfo.transform.GetComponent<CharacterMovement>().PlayHitAnim();
			Debug.Log("i got hit");
		}
	}

	private IEnumerator OpenEvadeMode(float delay)
	{
		yield return new WaitForSeconds(delay);
		EvadeMode = true;
	}

	private IEnumerator CloseGetHit(float delay)
	{
		yield return new WaitForSeconds(delay);
		gettingHit = false;
	}

	public void PlayHitAnim()
	{
		// Range(0, 2) returns 0 or 1, so each hit clip has even odds. gettingHit then pauses the
		// AI in Update for one second.
		int ranValue = UnityEngine.Random.Range(0, 2);
		if (ranValue < 1)
		{
			anim.Play("hit_1");
		}
		else
		{
			anim.Play("hit_2");
		}
		gettingHit = true;
		StartCoroutine(CloseGetHit(1f));
	}

	public void CounterAttackInteruption()
	{
		interrupted = true;
	}

	private void LookAtTheTarget()
	{
		lookPos = targetEnemy.position;
		Vector3 dir = lookPos - transform.position;
		dir.y = 0f;
		Quaternion targetRot = Quaternion.LookRotation(dir);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime * turnSpeed);
	}

	private void HandleMovementAnimation()
	{
		Vector3 vector = transform.InverseTransformDirection(agent.desiredVelocity);
		vector *= 2f;
		anim.SetFloat("Forward", vector.z, 0.4f, Time.deltaTime);
		anim.SetFloat("Sideways", vector.x, 0.4f, Time.deltaTime);
	}

	public void SetupAnimator()
	{
		// Copies the first child Animator's avatar to this Animator and destroys that child, so
		// only this one drives the rig.
		anim = GetComponent<Animator>();
		Animator[] componentsInChildren = GetComponentsInChildren<Animator>();
		foreach (Animator animator in componentsInChildren)
		{
			if (animator != anim)
			{
				anim.avatar = animator.avatar;
				Destroy(animator);
				break;
			}
		}
	}

	public void restartattack()
	{
	}

	public void restartdead()
	{
		dead = false;
	}

	public void gothitbyweapon()
	{
		Debug.Log("gothitbyweapon");
		GetComponent<Animator>().Play("fall");
	}
}
