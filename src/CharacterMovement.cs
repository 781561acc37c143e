/*
 * Drives the player fighter: movement, facing, punches, prop throws, paired counter attacks and
 * the end-of-match sequence. Match state lives in PlayerPrefs under "matchstarted": 0 while
 * fighting, 1 once the player's health runs out, and 2 for the win screen. Update runs state,
 * health easing, targeting, input and counters, while FixedUpdate applies camera-relative force. A
 * punch goes from AttackingLogic through InitiateAttack, which picks a clip, to PlayHit, which
 * raycasts and lowers the enemy's DestinationHealth. The match ends through a chain of delayed
 * string Invoke calls, so renaming any target method silently breaks that chain.
 */
using System.Collections;
using UnityEngine;

using Facebook.Unity;
using System.Collections.Generic;

public class CharacterMovement : MonoBehaviour
{
    private Rigidbody rigidBody;
    public float speed = 0.2f;
    public float turnSpeed = 5;

    private Animator anim;
    public GameObject climbcage;
    public GameObject climbcagewin;
    /// <summary>
    /// Set by PlayHitAnim for 0.4 seconds; while true, Update returns right after the health bar,
    /// skipping targeting, facing, attack input and counters.
    /// </summary>
    bool gettingHit;

    /// <summary>
    /// Set by OnTriggerStay while a collider tagged Player stays in this trigger, and reset only by
    /// the U throw in AttackingLogic.
    /// </summary>
    public bool takeaway;
    /// <summary>
    /// Tag of the prop to pick up: "chair" or "Ladder" chooses the held dummy and the prefab
    /// startattack spawns, and it is also the tag searched to destroy the scene copy.
    /// </summary>
    public string tagobject;
    public GameObject MatchFinish;
    public GameObject WinUI;
    public GameObject LoseUI;

    Vector3 lookPos;
    Transform cam;
    Vector3 camForward;
    Vector3 camRight;
    Vector3 move;
    Vector3 moveInput;
 
    public GameObject particle1;

    float forwardAmount;
    float turnAmount;

    /// <summary>
    /// Blocks a second T counter until removeClicked runs 4 seconds later.
    /// </summary>
    bool clicked;

    private float horizontal;
    private float vertical;

    public GameObject chair;
    public GameObject ladder;
    public GameObject dummyHandchair;
    public GameObject dummyladder;

    /// <summary>
    /// True when there is no movement input, so Update turns toward the target instead of along the
    /// last movement direction.
    /// </summary>
    public bool locktarget;
    public Transform targetToLookAt;
    Vector3 lookDir;

    bool currentlyAttacking;
    Vector3 movement;

    /// <summary>
    /// Entry count of animHandler.AnimationsList, used as the exclusive upper bound when picking
    /// ranAnim.
    /// </summary>
    int totalAnim;
    HandleAnimations animHandler;

    bool canCounterAttack;

    public bool counterAttacking;
    public bool enemycounterAttacking;

    public bool matchover;

    /// <summary>
    /// These fields are the state of a counter and are shared by both counter blocks in Update.
    /// createRanInt makes ranAnim get picked once and hasOffsetPos makes offsetPos get computed
    /// once. lerpT rises by 5 per second, and lerpPos is set when lerpT reaches 1, so the paired
    /// animation starts only once. All three flags must be cleared together to begin a new counter.
    /// </summary>
    bool hasOffsetPos;
    bool createRanInt;
    int ranAnim;
    float lerpT;

    bool lerpPos;

    Vector3 offsetPos;

    public AudioSource fightaudiosource;
    public AudioSource gethitaudiosource;
    public AudioClip punchclip;
    public AudioClip endbell;
    public AudioClip deadsound;
    public AudioClip gethitsoundclip;
    public AudioClip chairsoundclip;

    /// <summary>
    /// Health is the displayed value and DestinationHealth is where it eases to. Damage code writes
    /// DestinationHealth, and Update moves Health toward it.
    /// </summary>
    public float Health;
    public float DestinationHealth;
    /// <summary>
    /// Attack group for InitiateAttack: 0 from Y, 1 from O, 2 from X.
    /// </summary>
    int randomValue;
    public UISprite playerhealth;
    /// <summary>
    /// Static handle assigned in Start; with several instances, the one that started last is
    /// stored.
    /// </summary>
    public static CharacterMovement cm;

    /// <summary>
    /// While true, FixedUpdate skips Move. TestingReverseAttack sets it, and stophitting or
    /// reaching the Combat_5_Idle state clears it.
    /// </summary>
    public bool getup;

    /// <summary>
    /// Opponent's animator: it plays the partner clip of a paired counter, and its position is the
    /// point the counter rotations aim at.
    /// </summary>
    public Animator counterEnAnim;

    GameManager gm;

    public GameObject Refree;
    /// <summary>
    /// Starts with the match at state 0 and full health, hides the finish and win UI and both
    /// held-prop dummies, and finds audio sources by object name when they are not assigned in the
    /// inspector. SetupAnimator must run before anything touches anim, and animHandler must be
    /// fetched before its list is counted.
    /// </summary>
    void Start()
    { 
        cm = this;
        // Arms MatchFinishResult so its body runs once per match.
        matchover = true;
        MatchFinish.SetActive(false);
        WinUI.SetActive(false);

        PlayerPrefs.SetInt("matchstarted", 0); // match not started

        Health = 100;
        DestinationHealth = 100;

        // Maps 0–100 health onto the sprite's 0–1 fill; for example 75 gives 0.75.
        playerhealth.fillAmount = Health / 100;

        dummyHandchair.SetActive(false);
        dummyladder.SetActive(false);

        if (fightaudiosource == null)
        {
            fightaudiosource = GameObject.Find("fight sounds").GetComponent<AudioSource>();
        }
        if (gethitaudiosource == null)
        {
            gethitaudiosource = GameObject.Find("Bellsound").GetComponent<AudioSource>();
        }
        rigidBody = GetComponent<Rigidbody>();
        SetupAnimator();

        cam = Camera.main.transform;
        animHandler = GetComponent<HandleAnimations>();
        totalAnim = animHandler.AnimationsList.Count;

        gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    /// <summary>
    /// Sorts the GameManager list before indexing, so index 0 is whatever that sort places first.
    /// index must be inside AllEnemies.
    /// </summary>
    void FindTarget(int index)
    {
        gm.SortListOfEnemies();
        targetToLookAt = gm.AllEnemies[index];
    }

    /// <summary>
    /// Per-frame logic in a fixed order: end-of-match handling, death detection, health easing, the
    /// gettingHit early exit, targeting and facing, button input, and then the two counter
    /// sequences.
    /// </summary>
    private void Update()
    {
        // While the match is over, this schedules MatchFinishResult two seconds ahead on every
        // frame and switches the camera holder from free look to orbiting. Only the first of those
        // calls does work, because MatchFinishResult clears matchover. rematch cancels the rest.
        if(PlayerPrefs.GetInt("matchstarted")==1|| PlayerPrefs.GetInt("matchstarted") == 2)
        {
            Invoke("MatchFinishResult", 2.0f);

            if(GameObject.Find("Camera Holder") != null)
            {
                GameObject.Find("Camera Holder").GetComponent<FreeCameraLook>().enabled = false;
                GameObject.Find("Camera Holder").GetComponent<rotatearound>().enabled = true;
            }
            return;
        }

        // Death is handled once: state 1 sends later frames through the early return above, so the
        // dead clip, sound and bell are not restarted.
        if (Health <= 0 && PlayerPrefs.GetInt("matchstarted") == 0)
        {
            anim.Play("dead");
            fightaudiosource.clip = deadsound;
            fightaudiosource.pitch = 0.8f;
            fightaudiosource.Play();
            Invoke("endingBell", 2.0f);
            PlayerPrefs.SetInt("matchstarted", 1); // match over
        }
        // Eases only downward, at a rate scaled by frame time. At 60 fps, with Health 100 and
        // DestinationHealth 90, one frame gives Lerp(100, 90, 1/60), about 99.83.
        if (DestinationHealth < Health)
        {
            Health = Mathf.Lerp(Health, DestinationHealth, Time.deltaTime);
        }
        playerhealth.fillAmount = Health/ 100;
        if (gettingHit)
            return;

        // With no target, or when Q is pressed, the target becomes the first enemy after sorting.
        if (targetToLookAt == null)
        {
            FindTarget(0);
        }

        if(Input.GetKey(KeyCode.Q))
        {
            FindTarget(0);
        }

        // Root motion is on only while the animator's currentlyAttacking bool is set, so attack
        // clips move the body. Otherwise the rigidbody force in Move does.
        currentlyAttacking = anim.GetBool("currentlyAttacking");
        if (currentlyAttacking)
            anim.applyRootMotion = true;
        else
            anim.applyRootMotion = false;

        lookPos = targetToLookAt.position;

        if (locktarget)
            lookDir = lookPos - transform.position;
        else
            lookDir = movement;

        // Flattening y keeps the character upright, turning only about the vertical axis.
        lookDir.y = 0;


        // During the player's own counter, the counter block below drives rotation instead.
        if (!counterAttacking)
        {
            Quaternion targetRotation = Quaternion.LookRotation(lookDir);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * turnSpeed);
        }
        
        
        AttackingLogic();

        
        // Player counter: on every frame it runs, the target's DestinationHealth is set one below
        // its current Health, so the target's bar keeps draining for as long as the counter lasts.
        // The first frame picks a paired animation and schedules particleenabled for 3 seconds
        // later.
        if (counterAttacking)
        {

            targetToLookAt.GetComponent<EnemyAI>().DestinationHealth = targetToLookAt.GetComponent<EnemyAI>().Health - 1;

            if (!createRanInt)
            {
                
                Invoke("particleenabled", 3.0f);
                ranAnim = Random.Range(0, totalAnim);
                createRanInt = true;
            }

            if (!hasOffsetPos)
            {
                // CreateOffsetPosition returns the player's own position at this moment, so the
                // slide target is where the counter began.
                offsetPos = CreateOffsetPosition(ranAnim);
                hasOffsetPos = true;
            }

            if (!lerpPos)
            {
                // lerpT is an absolute blend factor, so the move finishes when it reaches 1. At 60
                // fps each frame adds 5/60, which takes about 12 frames, or 0.2 seconds.
                lerpT += Time.deltaTime * 5;
                transform.position = Vector3.Lerp(transform.position, offsetPos, lerpT);

                // The offset in the player's local frame feeds the locomotion blend: z drives
                // Forward and x drives Sideways.
                Vector3 relative = transform.InverseTransformPoint(offsetPos);
                anim.SetFloat("Forward", relative.z);
                anim.SetFloat("Sideways", relative.x);


                Vector3 da=(counterEnAnim.transform.position - transform.position);
                Quaternion lookRotation = Quaternion.LookRotation(da);
                transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, lerpT);

                // lerpT is zeroed here so the next counter starts its blend from 0.
                if (lerpT >= 1)
                {
                    lerpPos = true;
                    lerpT = 0;
                    CounterAttackLogic(ranAnim);
                }
            }
        }
        // Enemy counter, with the roles of the block above swapped. The player's DestinationHealth
        // is set one below current Health each frame. The target is slid to the position it had at
        // the start and turned to face the player. Because AttackingLogic re-arms this on every
        // frame the target's attackingplayer is true, ranAnim can be picked again each frame until
        // the blend completes.
        if (enemycounterAttacking)
        {
            DestinationHealth = Health - 1;
            if (!createRanInt)
            {
              
                ranAnim = Random.Range(0, totalAnim);
                createRanInt = true;
            }

            if (!hasOffsetPos)
            {
                offsetPos = CreateEnemyOffsetPosition(ranAnim);
                hasOffsetPos = true;
            }

            if (!lerpPos)
            {
                lerpT += Time.deltaTime * 5;
                targetToLookAt.transform.position = Vector3.Lerp(targetToLookAt.transform.position, offsetPos, lerpT);

                Vector3 relative = targetToLookAt.transform.InverseTransformPoint(offsetPos);
                counterEnAnim.SetFloat("Forward", relative.z);
                counterEnAnim.SetFloat("Sideways", relative.x);

                
                
                Vector3 ds = (transform.position - counterEnAnim.transform.position);
                Quaternion lookRotation = Quaternion.LookRotation(ds);
                targetToLookAt.transform.rotation = Quaternion.Slerp(targetToLookAt.transform.rotation, lookRotation, lerpT);

                if (lerpT >= 1)
                {
                    lerpPos = true;
                    lerpT = 0;
                    EnemyCounterAttackLogic(ranAnim);
                }
            }
        }

        

        
    }

    /// <summary>
    /// Runs at physics rate. It exits only for state 1, then handles hit-state damage and the
    /// get-up lock before moving.
    /// </summary>
    private void FixedUpdate()
    {
        
        if (PlayerPrefs.GetInt("matchstarted") == 1)
        {
            return;
        }
        // While hit_1 or hit_2 plays, DestinationHealth is set five below the current Health on
        // every physics step, so total damage grows with how long the state lasts rather than
        // being a fixed 5 per hit.
        if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.hit_1")|| GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.hit_2"))
        {
            anim.SetBool("hit1", false);
            anim.SetBool("hit2", false);
            DestinationHealth = Health - 5;
        }
        // Reaching the Combat_5_Idle state ends the get-up lock.
        if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_5_Idle"))
        {
            getup = false;
        }

        // currentlyAttacking is the copy Update reads from the animator, so movement stops for
        // attacks and counters.
        if (!currentlyAttacking && !getup)
            Move();
    }
    /// <summary>
    /// Reads the virtual stick through CFInput, turns the input into camera-relative ground
    /// directions, applies force, and feeds the animator.
    /// </summary>
    void Move()
    {
       

        horizontal = CFInput.GetAxis("Horizontal");
        vertical = CFInput.GetAxis("Vertical");

        if (horizontal == 0 && vertical == 0)
            locktarget = true;
        else
            locktarget = false;

        // The camera's grandparent is the yaw pivot, so the camera needs at least two ancestors or
        // this throws.
        Transform camPivotParent = cam.parent.parent;
        // Scaling by (1, 0, 1) drops pitch, so a downward-tilted camera does not shorten forward
        // motion.
        camForward = Vector3.Scale(camPivotParent.forward, new Vector3(1, 0, 1)).normalized;
        camRight = Vector3.Scale(camPivotParent.right, new Vector3(1, 0, 1)).normalized;
        // move, used for facing and animation, takes the camera's own right vector, while the
        // force below uses the flattened camRight.
        move = vertical * camForward + horizontal * cam.right;
        movement = move;
        Vector3 forwardMovement = camForward * vertical;
        Vector3 sideMovement = camRight * horizontal;
        // The direction is normalized, so any non-zero input gives full force and diagonals are no
        // faster than straight lines. In FixedUpdate, Time.deltaTime is the fixed step, so speed
        // 0.2 with a 0.02 s step gives a magnitude of 10. Zero input normalizes to zero and adds
        // no force.
        rigidBody.AddForce((forwardMovement + sideMovement).normalized * speed / Time.deltaTime);
    
        moveInput = move;
        
        ConvertMoveInputAndPassItToAnimator();
    }
    
    /// <summary>
    /// Expresses move in the character's local frame and doubles the sideways part, so a local x of
    /// 0.5 becomes Sideways 1. The damped SetFloat smooths both values over 0.1 seconds.
    /// </summary>
    void ConvertMoveInputAndPassItToAnimator()
    {
        
        var localMove = transform.InverseTransformDirection(moveInput);
        turnAmount = localMove.x;
        forwardAmount = localMove.z;

        if (turnAmount != 0)
            turnAmount *= 2;

        anim.SetFloat("Forward", forwardAmount, 0.1f, Time.deltaTime);
        anim.SetFloat("Sideways", turnAmount, 0.1f, Time.deltaTime);
    }

    /// <summary>
    /// Polls the on-screen buttons: Y, O and X start punch groups, U throws a carried prop, and T
    /// counters while the counter window is open.
    /// </summary>
    void AttackingLogic()
    { 
        if (CFInput.GetKeyDown(KeyCode.Y))
        {
            // Y is refused only during Attack_1 to Attack_3. O and X also wait through Attack_4 to
            // Attack_8, so Y can start while those later clips play.
            if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_3")
                || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_2")
                || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_1"))
            {
                return;
            }
            // Locomotion floats are zeroed so the walk blend does not carry into the attack clip.
            randomValue = 0;
           
            anim.applyRootMotion = true;
            anim.SetFloat("Forward", 0);
            anim.SetFloat("Sideways", 0);
            
            StartCoroutine("InitiateAttack");
            
        }

        if (CFInput.GetKeyDown(KeyCode.O))
        {
            if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_3")
               || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_2")
               || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_1")
               || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_4")
               || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_5")
               || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_6")
               || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_8")
               || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_7"))
            {
                return;
            }
            randomValue = 1;
            
            anim.applyRootMotion = true;
            anim.SetFloat("Forward", 0);
            anim.SetFloat("Sideways", 0);
            
            StartCoroutine("InitiateAttack");

           
        }
        if (CFInput.GetKeyDown(KeyCode.X))
        {
            if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_3")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_2")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_1")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_4")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_5")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_6")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_8")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_7"))
            {
                return;
            }
            randomValue = 2;
           
            anim.applyRootMotion = true;
            anim.SetFloat("Forward", 0);
            anim.SetFloat("Sideways", 0);
            
            StartCoroutine("InitiateAttack");
            
            
           
             
        }
        // attack with chair
        if (CFInput.GetKeyDown(KeyCode.U))
        {

            // Works only after OnTriggerStay has set takeaway. The dummy shown in hand matches
            // tagobject, the scene object with that tag is destroyed, and startattack spawns the
            // thrown copy one second after Throw starts.
            if(takeaway)
            {
                if (tagobject != null)
                {
                    if (tagobject == "chair")
                    {
                        dummyHandchair.SetActive(true);
                        dummyladder.SetActive(false);
                    }
                    else if (tagobject == "Ladder")
                    {
                        dummyHandchair.SetActive(false);
                        dummyladder.SetActive(true);
                    }
                }
                // FindGameObjectWithTag throws if the tag is not defined in the project's tag
                // list.
                if (GameObject.FindGameObjectWithTag(tagobject) != null)
                {
                    Destroy(GameObject.FindGameObjectWithTag(tagobject));
                }

                takeaway = false;
                anim.Play("Throw");
                Invoke("startattack", 1.0f);
            }


      
        }

        // Requires canCounterAttack, set through EnableCounterAttack, and no T press within the
        // last 4 seconds.
        if (canCounterAttack && !clicked)
        {
            if (CFInput.GetKeyDown(KeyCode.T))
            {
                targetToLookAt.GetComponent<EnemyAI>().enemycounterattack = false;

                stopcurrentEnemyattacking();
                clicked = true;
                Invoke("removeClicked", 4.0f);
                counterAttacking = true;
                createRanInt = false;
                lerpPos = false;
                hasOffsetPos = false;
            }
            // Checked on every frame the window is open, independent of T, so both counter flags
            // can be on at once.
            if(targetToLookAt.GetComponent<EnemyAI>().attackingplayer)
            {
                enemycounterAttacking = true;
                createRanInt = false;
                lerpPos = false;
                hasOffsetPos = false;

            }

        }
    }
    /// <summary>
    /// Waits for the end of the frame and does nothing if an enemy counter is running. Otherwise it
    /// plays one clip from the group in randomValue and checks for a hit 0.45 seconds later.
    /// </summary>
    IEnumerator InitiateAttack()
    {
       
        yield return new WaitForEndOfFrame();

        if (!enemycounterAttacking)
        {
            if (randomValue == 0)
            {
                
                // An integer Random.Range excludes its upper bound, so saiff is 0, 1 or 2. Group 0
                // therefore plays Attack_1 one time in three and Attack_4 two times in three.
                int saiff = Random.Range(0, 3);
                if (saiff == 0)
                {
                    anim.Play("Combat_1_Attack_1");
                }

                else
                {
                    anim.Play("Combat_1_Attack_4");
                }
                
            }
            else if (randomValue == 1)
            {
                
                int saiff = Random.Range(0, 3);
                if (saiff == 0)
                {
                    anim.Play("Combat_1_Attack_2");
                }
                else if (saiff == 1)
                {
                    anim.Play("Combat_1_Attack_7");
                }
                else
                {
                    anim.Play("Combat_1_Attack_5");
                }
            }
            else if (randomValue == 2)
            {
             
                int saiff = Random.Range(0, 3);
                if (saiff == 0)
                {
                    anim.Play("Combat_1_Attack_3");
                }
                else if (saiff == 1)
                {
                    anim.Play("Combat_1_Attack_8");
                }
                else
                {
                    anim.Play("Combat_1_Attack_6");
                }
            }
            StartCoroutine(PlayHit(0.45f));
        }

    }

    /// <summary>
    /// Casts a 2-unit ray forward from one unit above the pivot. Damage lands only if the animator
    /// is still in one of the eight attack states after the delay and the hit object has EnemyAI. A
    /// landed hit lowers the enemy's DestinationHealth by 5, for example from 100 to 95, plays the
    /// punch and hurt sounds, spawns particle1 just above the enemy and starts its hit reaction.
    /// </summary>
    IEnumerator PlayHit(float delay)
    {
        yield return new WaitForSeconds(delay);

        Vector3 origin = transform.position + Vector3.up;
        Vector3 dir = transform.forward;

        RaycastHit hit;

        if (Physics.Raycast(origin, dir, out hit, 2))
        {
            if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_3")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_2")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_1")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_4")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_5")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_6")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_8")
              || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_7"))
            {

                if (hit.transform.GetComponent<EnemyAI>())
                {
                    fightaudiosource.clip = punchclip;
                    fightaudiosource.Play();
                    gethitaudiosource.clip = gethitsoundclip;
                    gethitaudiosource.Play();

                    hit.transform.GetComponent<EnemyAI>().DestinationHealth = hit.transform.GetComponent<EnemyAI>().DestinationHealth - 5;
                    Instantiate(particle1, hit.transform.position + new Vector3(0, 1.5f, -0.1f), hit.transform.rotation);
                    hit.transform.GetComponent<EnemyAI>().PlayHitAnim();
                }


                

            }
        }


    }

    /// <summary>
    /// Opens or closes the window in which AttackingLogic looks for counters.
    /// </summary>
    public void EnableCounterAttack(bool enable)
    {
        canCounterAttack = enable;
    }
    /// <summary>
    /// Root motion goes on before the paired clips start, so the clips move the body.
    /// </summary>
    void CounterAttackLogic(int ranAnim)
    {
        anim.applyRootMotion = true;
        StartCoroutine(InitiateCounterAttack(ranAnim));
        
    }

    void EnemyCounterAttackLogic(int ranAnim)
    {
        anim.applyRootMotion = true;
        StartCoroutine(InitiateCounterEnemyAttack(ranAnim));
    }
    /// <summary>
    /// Returns the player's position at call time; Update's counter slide uses it as its target.
    /// </summary>
    Vector3 CreateOffsetPosition(int ranAnim)
    {
        Vector3 offset = Vector3.zero;

        offset = this.gameObject.transform.position;

        return offset;
    }

    /// <summary>
    /// Returns the target's position at call time; the enemy-counter slide uses it.
    /// </summary>
    Vector3 CreateEnemyOffsetPosition(int ranAnim)
    {
        Vector3 offset = Vector3.zero;

        offset = this.targetToLookAt.transform.position;

        return offset;
    }
    /// <summary>
    /// Plays a paired entry: the player clip on the player and the enemy clip on the opponent.
    /// Setting currentlyAttacking enables root motion in Update and stops Move until
    /// stopcurrentattacking clears it. AnimationsList must not be empty, since Random.Range(0, 0)
    /// still yields index 0.
    /// </summary>
    IEnumerator InitiateCounterAttack(int ranAnim)
    {
        
        yield return new WaitForEndOfFrame();
        string p_Anim = animHandler.AnimationsList[ranAnim].playerAnimName;
        string e_Anim = animHandler.AnimationsList[ranAnim].enemAnimName;
        anim.SetBool("currentlyAttacking", true);
        anim.Play(p_Anim);
        counterEnAnim.Play(e_Anim);
    }

    /// <summary>
    /// Same pairing with the clips swapped between the two animators. Clearing attackingplayer
    /// stops AttackingLogic from re-arming the enemy counter on later frames.
    /// </summary>
    IEnumerator InitiateCounterEnemyAttack(int ranAnim)
    {
      
        yield return new WaitForEndOfFrame();
        string p_Anim = animHandler.AnimationsList[ranAnim].playerAnimName;
        string e_Anim = animHandler.AnimationsList[ranAnim].enemAnimName;
        anim.SetBool("currentlyAttacking", true);
        anim.Play(e_Anim);
        counterEnAnim.Play(p_Anim);

        targetToLookAt.GetComponent<EnemyAI>().attackingplayer = false;
    }

    /// <summary>
    /// Random.Range(0, 2) yields 0 or 1, so hit_1 and hit_2 are equally likely. gettingHit freezes
    /// Update's input and targeting for 0.4 seconds, while FixedUpdate keeps draining health as
    /// long as a hit state plays.
    /// </summary>
    public void PlayHitAnim()
    {
        int ranValue = Random.Range(0, 2);
        if (ranValue < 1)
        {
            anim.Play("hit_1");
        }
        else
        {
            anim.Play("hit_2");
        }
        gettingHit = true;
        StartCoroutine(CloseHit(0.4f));
    }

    IEnumerator CloseHit(float delay)
    {
        yield return new WaitForSeconds(delay);
        gettingHit = false;
    }

    
    /// <summary>
    /// GetComponentsInChildren includes the root Animator, so the != check skips it. The first
    /// child animator's avatar moves to the root, and that child component is destroyed so only one
    /// animator drives the rig.
    /// </summary>
    void SetupAnimator()
    {
        anim = GetComponent<Animator>();

        Animator[] childAnimators = GetComponentsInChildren<Animator>();
        foreach (Animator child in childAnimators)
        {
            if (child != anim)
            {
                anim.avatar = child.avatar;
                Destroy(child);
                break;
            }
        }
    }

    
    void removeClicked()
    {
        clicked = false;
    }

    /// <summary>
    /// Runs one second after Throw. It clears the enemy's counter flag now and again 3 seconds
    /// later through startattacking, hides the held dummies, plays the chair sound, and spawns the
    /// matching prefab two units above the player. A tagobject other than chair or Ladder spawns
    /// nothing.
    /// </summary>
    void startattack()
    {
        targetToLookAt.GetComponent<EnemyAI>().enemycounterattack = false;
        
        Invoke("startattacking", 3.0f);
        dummyHandchair.SetActive(false);
        dummyladder.SetActive(false);
        fightaudiosource.clip = chairsoundclip;
        fightaudiosource.Play();
        if (tagobject=="chair")
        {
            Instantiate(chair, transform.position + new Vector3(0, 2f, -0.1f), chair.transform.rotation);
        }
        else if(tagobject=="Ladder")
        {
            Instantiate(ladder, transform.position + new Vector3(0, 2f, -0.1f), ladder.transform.rotation);
        }
    }

    /// <summary>
    /// Fires on each physics step while another collider stays inside this object's trigger.
    /// </summary>
    private void OnTriggerStay(Collider playerCollider)
    {
        if (playerCollider.tag == "Player")
        {
            takeaway = true;
        }
    }

    /// <summary>
    /// Marks the target as attacking the player and being hit, and locks player movement through
    /// getup. stophitting clears both after 15 seconds.
    /// </summary>
    public void TestingReverseAttack()
    {
        targetToLookAt.GetComponent<EnemyAI>().attackingplayer = true;
        targetToLookAt.GetComponent<EnemyAI>().gettingHit = true;
        Invoke("stophitting", 15.0f);
        getup = true;
    }

    void stophitting()
    {
        targetToLookAt.GetComponent<EnemyAI>().gettingHit = false;
        getup = false;
    }

    /// <summary>
    /// Ends a paired counter on both sides. Clearing currentlyAttacking restores Move and turns
    /// root motion off on the next Update.
    /// </summary>
    public void stopcurrentattacking()
    {
        anim.SetBool("currentlyAttacking", false);
        counterEnAnim.SetBool("currentlyAttacking", false);
        counterAttacking = false;
        enemycounterAttacking = false;
    }

    /// <summary>
    /// Clears only the enemy side: its animator bool, the enemy-counter flag, and the target's
    /// attack and counter flags.
    /// </summary>
    public void stopcurrentEnemyattacking()
    {
        counterEnAnim.SetBool("currentlyAttacking", false);
        enemycounterAttacking = false;
        targetToLookAt.GetComponent<EnemyAI>().AttackEnemy = false;
        targetToLookAt.GetComponent<EnemyAI>().enemycounterattack = false;
    }

    public void endingBell()
    {
        gethitaudiosource.clip = endbell;
        gethitaudiosource.Play();
    }

    /// <summary>
    /// Body runs once while matchover is set. It stores a winner id in PlayerPrefs, taken from
    /// selectedplayer on state 2 and from EnemySelected on state 1, and calls playerDisabled on
    /// this object or EnemyDisabled on the target. It then shows climbcage, asks MatchManagerScript
    /// to start the climb, and queues cagewinmatch for 5 seconds later.
    /// </summary>
    public void MatchFinishResult()
    {
        if(matchover)
        {
            if (PlayerPrefs.GetInt("matchstarted") == 2)
            {
                PlayerPrefs.SetInt("winner", PlayerPrefs.GetInt("selectedplayer"));
                GetComponent<PlayerSelected>().playerDisabled();
            }
            else if (PlayerPrefs.GetInt("matchstarted") == 1)
            {
                PlayerPrefs.SetInt("winner", PlayerPrefs.GetInt("EnemySelected"));
                targetToLookAt.GetComponent<EnemySelected>().EnemyDisabled();
            }

            matchover = false;
            climbcage.SetActive(true);
            climbcagewin.SetActive(false);

            MatchManagerScript.mms.reclimbcage();
            Invoke("cagewinmatch", 5.0f);
        }
    }

    public void startattacking()
    {
        targetToLookAt.GetComponent<EnemyAI>().enemycounterattack = false;
    }
    /// <summary>
    /// Resets state 0 and player health but, unlike rematch, does not rearm matchover or cancel
    /// queued MatchFinishResult calls. GameObject.Find sees only active objects, so an already
    /// hidden Match Finish is skipped.
    /// </summary>
    public void matchcontinue()
    {
        PlayerPrefs.SetInt("matchstarted", 0); // match not started
        Health = 100;
        DestinationHealth = 100;
        playerhealth.fillAmount = Health / 100;

        targetToLookAt.GetComponent<EnemyAI>().dead = false;
        GetComponent<Animator>().Play("Combat_5_Idle");

        if (GameObject.Find("Match Finish") != null)
        {
            GameObject.Find("Match Finish").SetActive(false);
        }
        if (GameObject.Find("Camera Holder") != null)
        {
            GameObject.Find("Camera Holder").GetComponent<FreeCameraLook>().enabled = true;
            GameObject.Find("Camera Holder").GetComponent<rotatearound>().enabled = false;
        }
    }

    /// <summary>
    /// Swaps to the win-cage object and queues levelending for 8 seconds later.
    /// </summary>
    public void cagewinmatch()
    {
        climbcage.SetActive(false);
        climbcagewin.SetActive(true);

        MatchManagerScript.mms.reclimbcagetop();
        Invoke("levelending", 8.0f);
    }

    /// <summary>
    /// Full reset for another round. CancelInvoke drops the MatchFinishResult calls queued each
    /// frame while the match was over, matchover is rearmed, and health returns to 100 for the
    /// player, Refree and the target.
    /// </summary>
    public void rematch()
    {
        PlayerPrefs.SetInt("matchstarted", 0); // match not started
        CancelInvoke("MatchFinishResult");
        matchover = true;
        Health = 100;
        DestinationHealth = 100;
        WinUI.SetActive(false);
        LoseUI.SetActive(false);
        playerhealth.fillAmount = Health / 100;

        Refree.GetComponent<EnemyAI>().dead = false;
        Refree.GetComponent<EnemyAI>().Health = 100;
        Refree.GetComponent<EnemyAI>().DestinationHealth = 100;


        targetToLookAt.GetComponent<EnemyAI>().dead = false;
        targetToLookAt.GetComponent<EnemyAI>().Health = 100;
        targetToLookAt.GetComponent<EnemyAI>().DestinationHealth = 100;

        GetComponent<Animator>().Play("Combat_5_Idle");

        MatchFinish.SetActive(false);
        if (GameObject.Find("Camera Holder") != null)
        {
            GameObject.Find("Camera Holder").GetComponent<FreeCameraLook>().enabled = true;
            GameObject.Find("Camera Holder").GetComponent<rotatearound>().enabled = false;
        }
    }
    /// <summary>
    /// Timing from the end of the match: MatchFinishResult runs at about 2 seconds, cagewinmatch at
    /// 7, and this method at 15. The win path then reaches levelwin at 20, and the loss path
    /// reaches levelfail at 17.
    /// </summary>
    public void levelending()
    {
        MatchFinish.SetActive(true);
        if (PlayerPrefs.GetInt("matchstarted") == 2)
        {
            WinUI.SetActive(true);
            WinUI.GetComponent<TweenScale>().enabled = true;
            Invoke("levelwin", 5.0f);
        }
        else if (PlayerPrefs.GetInt("matchstarted") == 1)
        {
            LoseUI.SetActive(true);
            LoseUI.GetComponent<TweenScale>().enabled = true;
            Invoke("levelfail", 2.0f);
        }
    }

    /// <summary>
    /// Both result panels collapse to zero scale before MatchManagerScript handles completion, and
    /// both cage objects are hidden.
    /// </summary>
    void levelwin()
    {
        LoseUI.transform.localScale = new Vector3(0, 0, 0);
        WinUI.transform.localScale = new Vector3(0, 0, 0);

        MatchManagerScript.mms.LevelComplete();
        climbcage.SetActive(false);
        climbcagewin.SetActive(false);
    }

    void levelfail()
    {
        LoseUI.transform.localScale = new Vector3(0, 0, 0);
        WinUI.transform.localScale = new Vector3(0, 0, 0);

        MatchManagerScript.mms.LevelFailed();
        climbcage.SetActive(false);
        climbcagewin.SetActive(false);
    }

   

    /// <summary>
    /// Runs 3 seconds into a player counter: plays the hurt sound and spawns particle1 at the
    /// target's position and rotation.
    /// </summary>
    public void particleenabled()
    {
        gethitaudiosource.clip = gethitsoundclip;
        gethitaudiosource.Play();
        Instantiate(particle1, targetToLookAt.transform.position, targetToLookAt.transform.rotation);
    }
}
