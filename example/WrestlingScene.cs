/*
 * Builds the wrestling match's scene in code and taps its buttons for the command loop. Build
 * resets the Engine, creates each object and wires objects into the scripts' public fields. It
 * then calls Fill, which gives every still-null GameObject or AudioClip field a placeholder named
 * after the field, so a script's explicit wiring has to come before its Fill. Objects passed to
 * Prefab leave the scene and are only cloned. The gameplay objects are left inactive. Click calls
 * a named method on a named object.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game's scene in code, as Unity would load it, and taps its buttons.
/// Art and UI panels are blank placeholder objects.
/// </summary>
public static class WrestlingScene
{
	/// <summary>
	/// fighters sizes every per-fighter array (models, menus, costs, walkers) and the shared
	/// avatars; levels sizes LevelUI, levelcoins and the level tiles.
	/// </summary>
	public const int fighters = 11, levels = 10, campaignEnemies = 10;

	/// <summary>
	/// Each row pairs the player's counter state with the enemy's matching fall state. Fighter
	/// attaches behaviours to both columns, and the player's HandleAnimations gets one entry per
	/// row, three in all.
	/// </summary>
	static readonly string[,] counterPairs =
	{
		{ "counter_suplex", "fall_suplex" },
		{ "counter_piledriver", "fall_piledriver" },
		{ "counter_tombstone", "fall_tombstone" }
	};

	/// <summary>Builds the scene; the game starts with the first frame that Engine.Run runs.</summary>
	public static void Build()
	{
		// Reset comes first so that a second Build does not keep the objects, timers and input of
		// the first.
		Engine.Reset();
		string promotion = Path.Combine(AppContext.BaseDirectory, "promotion");

		GameObject manager = New("MatchManager");
		MatchManagerScript mms = manager.AddComponent<MatchManagerScript>();
		SoundSystem sound = manager.AddComponent<SoundSystem>();
		manager.AddComponent<GamePlayExample>();

		GameObject gameManager = New("GameManager", null, "GameController");
		gameManager.AddComponent<GameManager>().closeEnemiesThreshold = 1;

		GameObject sounds = New("Sounds");
		New("fight sounds", sounds.transform).AddComponent<AudioSource>();
		AudioSource bell = New("Bellsound", sounds.transform).AddComponent<AudioSource>();
		GameObject bgm = New("BGM");
		bgm.AddComponent<AudioSource>();
		bgm.AddComponent<AudioSource>();

		GameObject healthbars = New("Health Bars");
		GameObject ring = New("Ring");
		// The spark leaves the scene at once and is only cloned; the particle1 fields of the
		// player's CharacterMovement and of both EnemyAIs point at it.
		GameObject spark = Prefab(New("Spark"));
		Avatar[] avatars = Enumerable.Range(0, fighters).Select(i => new Avatar { name = "avatar " + i }).ToArray();

		GameObject player = New("Player", null, "Player");
		Animator playerAnimator = Fighter(player);
		// Only the player's animator starts with lefthand_IK at 1. The other fighters read 0,
		// which GetFloat gives for an unset name.
		playerAnimator.SetFloat("lefthand_IK", 1);
		player.AddComponent<Rigidbody>().drag = 5;
		player.AddComponent<HandleAnimations>().AnimationsList = Enumerable.Range(0, counterPairs.GetLength(0))
			.Select(i => new AnimationsBase { playerAnimName = counterPairs[i, 0], enemAnimName = counterPairs[i, 1] }).ToList();
		PlayerSelected selected = player.AddComponent<PlayerSelected>();
		selected.Players = Many("Player model", fighters, player.transform);
		selected.playeravatar = avatars;
		// There are twice as many props as fighters, 22. The first two double as the held chair
		// and ladder below.
		selected.items = Many("Weapon prop", fighters * 2, player.transform);
		GameObject hand = New("Left hand target", player.transform);
		hand.transform.localPosition = new Vector3(-0.3f, 1.2f, 0.4f);
		player.AddComponent<IKHandler>().leftHandIKTarget = hand.transform;
		GameObject trail = New("Weapon trail", player.transform);
		trail.AddComponent<TrailRenderer>();
		trail.AddComponent<EnableDisableTrailRenderer>();

		GameObject enemy = New("Enemy", null, "Enemy");
		Fighter(enemy);
		enemy.AddComponent<NavMeshAgent>();
		EnemySelected enemySelected = enemy.AddComponent<EnemySelected>();
		enemySelected.Players = Many("Enemy model", fighters, enemy.transform);
		enemySelected.playeravatar = avatars;
		EnemyAI enemyAI = Opponent(enemy, player, spark);
		enemyAI.enemyhealth = New("Enemy health", healthbars.transform).AddComponent<UISprite>();
		enemyAI.counterAttackIndicator = New("Counter indicator", healthbars.transform);
		// The counter window stays open from 2 s until the attack at 4 s.
		enemyAI.counterAttackWindow = 2;
		// Fill runs after the explicit fields so that it leaves them alone; it only touches fields
		// that are still null.
		Fill(enemyAI);

		GameObject refree = New("Refree", null, "Refree");
		refree.transform.position = new Vector3(4, 0, 0);
		Fighter(refree);
		refree.AddComponent<NavMeshAgent>();
		// Here counterAttackIndicator and any other unset GameObject fields get root placeholders
		// from Fill. enemyhealth, a UISprite, stays null, because Fill only fills GameObject and
		// AudioClip fields.
		Fill(Opponent(refree, player, spark));

		// The second referee walks from outside to its corner, farther from the player than the others.
		GameObject outside = New("Refree outside", null, "Refree");
		// At (12,0,12) it is about 17 units from the origin, where the player is built, against 4
		// for the first referee. Its corner at (8,0,8) is about 11.3 away.
		outside.transform.position = new Vector3(12, 0, 12);
		Fighter(outside);
		outside.AddComponent<NavMeshAgent>();
		RefreeAI refreeAI = outside.AddComponent<RefreeAI>();
		refreeAI.targetEnemy = player.transform;
		refreeAI.targetDestination = Mark("Refree corner", new Vector3(8, 0, 8)).transform;
		refreeAI.EvadeMode = true;

		GameObject cameraHolder = New("Camera Holder");
		cameraHolder.AddComponent<FreeCameraLook>();
		// The orbit is added disabled, so the Engine gives it no Start or Update until something
		// enables it.
		rotatearound orbit = cameraHolder.AddComponent<rotatearound>();
		orbit.pivot = ring;
		orbit.enabled = false;
		GameObject pivot = New("Camera Pivot", cameraHolder.transform);
		pivot.transform.localPosition = new Vector3(0, 1.5f, 0);
		// With the holder at the origin, the camera sits 1.5 up and 4 behind, at (0,1.5,-4) in
		// world space.
		GameObject mainCamera = New("Main Camera", pivot.transform, "MainCamera");
		mainCamera.transform.localPosition = new Vector3(0, 0, -4);
		mainCamera.AddComponent<Camera>();

		CharacterMovement cm = player.AddComponent<CharacterMovement>();
		cm.MatchFinish = New("Match Finish");
		// Tween adds its tweener disabled, so it stays still until PlayForward enables it.
		cm.WinUI = Tween<TweenScale>(New("WinUI"));
		cm.LoseUI = Tween<TweenScale>(New("LoseUI"));
		cm.particle1 = spark;
		cm.chair = Thrown("Chair", "chair");
		cm.ladder = Thrown("Ladder", "Ladder");
		cm.dummyHandchair = selected.items[0];
		cm.dummyladder = selected.items[1];
		cm.playerhealth = New("Player health", healthbars.transform).AddComponent<UISprite>();
		cm.Refree = refree;
		Fill(cm);

		GameObject touch = New("Touch controls", null, "cf");
		touch.AddComponent<TouchController>().touchZones = new[] { "Move", "Attack", "Kick", "Counter", "Weapon" }
			.Select(zone => New(zone + " button", touch.transform).AddComponent<TouchableControl>()).ToArray();
		New("Ads", null, "ads").AddComponent<AndroidAdMobBannerInterstitial>();

		mms.gamemanager = gameManager;
		mms.playerobject = player;
		mms.Enemyobject = enemy;
		mms.CameraControl = cameraHolder;
		mms.BGM = sound.BGM = bgm;
		sound.AllSounds = sounds;
		mms.settings = sound.Soundsystem = New("Settings");
		mms.bellaudiosource = bell;
		mms.healthbars = healthbars;
		mms.GamePlayObjects = new[] { gameManager, player, enemy, refree, outside, cameraHolder };
		// The gameplay objects start inactive, so none of their scripts awakes or starts until its
		// object is activated; the Engine only awakens scripts on active objects.
		foreach (GameObject g in mms.GamePlayObjects)
			g.SetActive(false);
		mms.playerpos = Mark("Player mark", new Vector3(0, 0, -1.5f));
		mms.enemypos = Mark("Enemy mark", new Vector3(0, 0, 1.5f));
		// The ring weapons sit at (2,0,-2) and (-2,0,-2) with trigger zones, then leave the scene
		// as prefabs.
		mms.chair = Prefab(Pickup(New("Ring chair", null, "chair"), new Vector3(2, 0, -2)));
		mms.ladder = Prefab(Pickup(New("Ring ladder", null, "Ladder"), new Vector3(-2, 0, -2)));
		mms.LRplayer = Tween<TweenPosition>(New("Result player board"));
		mms.LREnemy = Tween<TweenPosition>(New("Result enemy board"));
		mms.cagewrestling = New("Cage");
		// The cage's animator is disabled, so the Engine neither advances it nor sends
		// OnAnimatorIK until it is enabled.
		mms.cagewrestling.AddComponent<Animator>().enabled = false;
		GameObject losetext = New("Losetext");
		losetext.AddComponent<knockoutScript>().knockout = Tween<TweenScale>(New("Knockout", losetext.transform));
		mms.Losetext = losetext;
		mms.climbup = Many("Climbing up", fighters, null, true);
		mms.climbupWin = Many("Climbing win", fighters, null, true);
		mms.playerwalking = Walkers("Player walking", new Vector3(-6, 0, -6));
		mms.enemywalking = Walkers("Enemy walking", new Vector3(6, 0, 6));
		mms.playerentrance = Many("Player entrance", fighters);
		mms.enemyentrance = Many("Enemy entrance", fighters);
		mms.LevelResultplayer = Many("Result player", fighters);
		mms.LevelResultEnemy = Many("Result enemy", fighters);
		mms.Wrestlers = Many("Menu wrestler", fighters);
		mms.Playstats = Many("Stats", fighters);
		mms.pricesUI = Many("Price", fighters);
		mms.LevelUI = Many("Level board", levels);
		mms.Playercampaignwrestlers = Many("Campaign player", fighters);
		mms.PlayercampaignwrestlersBoards = Many("Campaign player board", fighters);
		mms.Enemycampaignwrestlers = Many("Campaign enemy", campaignEnemies);
		mms.EnemycampaignwrestlersBoards = Many("Campaign enemy board", campaignEnemies);
		// Costs run 0, 5000, ... 50000: fighter 0 is free and fighter 10 costs the most.
		mms.playercost = Enumerable.Range(0, fighters).Select(i => i * 5000).ToArray();
		// Rewards run from 500 for level 0 up to 5000 for level 9. GamePlayExample's unlock uses
		// Length - 1, which is 9, as the highest level.
		mms.levelcoins = Enumerable.Range(1, levels).Select(i => i * 500).ToArray();
		// The tile loops below parent to WrestlerSelectionUI, LevelSelectionUI and crossads, which
		// nothing above sets. They must therefore follow this Fill, which gives any still-null
		// GameObject field a placeholder.
		Fill(mms);
		Fill(sound);

		for (int i = 0; i < fighters; i++)
		{
			// The tile's name is the key that marks its fighter as owned.
			PlayerSelection tile = New("wrestler" + (i + 1), mms.WrestlerSelectionUI.transform).AddComponent<PlayerSelection>();
			// fighterno counts from 0 while the name counts from 1, so wrestler1 holds fighter 0.
			tile.fighterno = i;
			// Passing the tile's transform makes the tile's placeholders its children.
			Fill(tile, tile.transform);
		}
		for (int i = 0; i < levels; i++)
		{
			LevelScript tile = New("level" + i, mms.LevelSelectionUI.transform).AddComponent<LevelScript>();
			tile.levelno = i;
			Fill(tile, tile.transform);
		}

		AudienceChange crowd = New("Crowd").AddComponent<AudienceChange>();
		crowd.audiencematerial = new Material { name = "crowd front" };
		crowd.audiencematerial1 = new Material { name = "crowd back" };
		crowd.audience1 = new Texture2D(1, 1) { name = "crowd 1" };
		crowd.audience2 = new Texture2D(1, 1) { name = "crowd 2" };
		crowd.audience3 = new Texture2D(1, 1) { name = "crowd 3" };
		crowd.audience4 = new Texture2D(1, 1) { name = "crowd 4" };

		// The list is read in the reader's Awake, and the six promo tiles read its statics in
		// Start. Each step sends every Awake before any Start, so in the same step the statics are
		// filled before the tiles read them.
		New("Promotion").AddComponent<OBMENOReadXML>().xmlurl = Path.Combine(promotion, "games.xml");
		for (int i = 0; i < 6; i++)
		{
			GameObject tile = New("promo" + i, mms.crossads.transform);
			tile.AddComponent<Image>().sprite = Sprite.Create(new Texture2D(1, 1) { name = "blank" }, new Rect(0, 0, 1, 1), new Vector2(0, 0));
			tile.AddComponent<SpriteButtonLeftPos4>().adno = i;
		}
		for (int i = 0; i < 3; i++)
		{
			SpriteButtonLeftPos3 banner = New("banner" + i, mms.crossads.transform).AddComponent<SpriteButtonLeftPos3>();
			banner.textureurl = Path.Combine(promotion, "icon.png");
			banner.gameurl = "https://store.example/apps/details?id=com.example.game" + (i + 1);
		}
		New("Facebook").AddComponent<FBExample>();
		New("Google Play").AddComponent<googlesignin>();
	}

	/// <summary>A tap on a button: calls the method on the first component of the named object that has it.</summary>
	public static void Click(string objectName, string method)
	{
		// FindObjectsOfTypeAll includes inactive objects, so buttons on hidden panels can be
		// tapped. Only the first object with that name is used, and Any stops at the first script
		// that has the method.
		GameObject target = Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(g => g.name == objectName);
		if (target == null)
			Console.WriteLine("No object named " + objectName);
		else if (!target.GetComponents<MonoBehaviour>().Any(b => Engine.Send(b, method)))
			Console.WriteLine(objectName + " has no " + method);
	}

	static GameObject New(string name, Transform parent = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		if (tag != null)
			g.tag = tag;
		return g;
	}

	static GameObject[] Many(string name, int count, Transform parent = null, bool animated = false) =>
		Enumerable.Range(0, count).Select(i =>
		{
			GameObject g = New(name + " " + i, parent);
			if (animated)
			{
				g.AddComponent<Animator>();
				g.SetActive(false);
			}
			return g;
		}).ToArray();

	static GameObject[] Walkers(string name, Vector3 start) =>
		Many(name, fighters).Select(g =>
		{
			g.transform.position = start;
			// LookRotation(-start) turns each walker toward the origin: from (-6,0,-6) it faces
			// along (6,0,6).
			g.transform.rotation = Quaternion.LookRotation(-start);
			g.AddComponent<movementscript>().pos = start;
			return g;
		}).ToArray();

	static GameObject Mark(string name, Vector3 position)
	{
		GameObject g = New(name);
		g.transform.position = position;
		return g;
	}

	static GameObject Prefab(GameObject g)
	{
		Engine.MakePrefab(g);
		return g;
	}

	static GameObject Tween<T>(GameObject g) where T : UITweener
	{
		g.AddComponent<T>().enabled = false;
		return g;
	}

	/// <summary>A fighter's animator: idle by default; counters end attacks, and the falls knock down.</summary>
	static Animator Fighter(GameObject g)
	{
		Animator animator = g.AddComponent<Animator>();
		animator.defaultState = "Combat_5_Idle";
		for (int i = 0; i < counterPairs.GetLength(0); i++)
		{
			// Counter states get DisableAttack, fall states get DisableAttack and KillCharacter,
			// and the plain 'fall' gets KillCharacter alone. The Animator runs these behaviours on
			// entering and leaving each state.
			animator.behaviours[counterPairs[i, 0]] = new StateMachineBehaviour[] { new DisableAttack() };
			animator.behaviours[counterPairs[i, 1]] = new StateMachineBehaviour[] { new DisableAttack(), new KillCharacter() };
		}
		animator.behaviours["fall"] = new StateMachineBehaviour[] { new KillCharacter() };
		Collider body = g.AddComponent<Collider>();
		body.center = new Vector3(0, 1, 0);
		return animator;
	}

	static EnemyAI Opponent(GameObject g, GameObject player, GameObject spark)
	{
		EnemyAI ai = g.AddComponent<EnemyAI>();
		ai.targetEnemy = ai.targetDestination = player.transform;
		ai.particle1 = spark;
		return ai;
	}

	/// <summary>A weapon placed in the ring, taken up at its trigger.</summary>
	static GameObject Pickup(GameObject g, Vector3 position)
	{
		g.transform.position = position;
		g.AddComponent<TakeAwayWeapon>();
		Collider zone = g.AddComponent<Collider>();
		zone.isTrigger = true;
		zone.radius = 1;
		return g;
	}

	/// <summary>The weapon the player throws, with the camera that follows it.</summary>
	static GameObject Thrown(string name, string tag)
	{
		GameObject g = Pickup(New("Thrown " + name, null, tag), Vector3.zero);
		g.GetComponent<Collider>().center = new Vector3(0, -1, 0);
		g.AddComponent<throwObject>().thrust = 500;
		g.AddComponent<Rigidbody>().drag = 2;
		GameObject follower = New(name + " camera", g.transform);
		follower.AddComponent<Camera>();
		// Prefab takes the whole hierarchy, so each clone gets its own follow camera, and
		// Engine.Clone points the copy's chair field at the cloned weapon.
		follower.AddComponent<ObjectFallow>().chair = g;
		return Prefab(g);
	}

	/// <summary>Fills a script's unset GameObject and AudioClip fields with placeholders named after the field.</summary>
	static void Fill(Component script, Transform parent = null)
	{
		// Only public instance fields that are still null count; fields of any other type stay
		// null.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
		{
			if (f.FieldType == typeof(GameObject))
				f.SetValue(script, New(f.Name, parent));
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, new AudioClip { name = f.Name });
		}
	}
}
