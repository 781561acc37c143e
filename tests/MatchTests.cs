using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MatchTests
{
	static CharacterMovement Player => Get<CharacterMovement>("Player");
	static EnemyAI Enemy => Get<EnemyAI>("Enemy");
	static string State(string name) => Get<Animator>(name).currentState;

	[Fact]
	public void TheIntroSwapsInTheFightersAndPlaysTheCutscenesThenTheMatchBegins()
	{
		Start();
		PlayerPrefs.SetInt("selectedplayer", 1);
		PlayerPrefs.SetInt("wrestler2", 1);
		PlayerPrefs.SetInt("EnemySelected", 4);
		Find("Enemy").transform.position = new Vector3(5, 0, 5);
		Find("Enemy walking 4").transform.position = Vector3.zero;
		Click("wrestler2", "buyselect");
		Engine.Run(0.1f);
		PlayerSelected fighter = Get<PlayerSelected>("Player");
		Assert.Equal(new[] { 1 }, Enumerable.Range(0, 11).Where(i => fighter.Players[i].activeSelf));
		Assert.Equal("avatar 1", Get<Animator>("Player").avatar.name);
		Assert.Equal("avatar 4", Get<Animator>("Enemy").avatar.name);
		Assert.Equal(fighter.items[2], Player.dummyHandchair);
		Assert.Equal(fighter.items[3], Player.dummyladder);
		Assert.True(Get<EnemySelected>("Enemy").Players[4].activeSelf && Shown("Enemy walking 4") && !Shown("Enemy walking 0"));
		Assert.Equal(0.15f, Vector3.Distance(new Vector3(6, 0, 6), Find("Enemy walking 4").transform.position), 2);
		Assert.Equal(new Vector3(0, 0, 1.5f).ToString(), Find("Enemy").transform.position.ToString());
		Assert.Equal(new Vector3(0, 0, -1.5f).ToString(), Find("Player").transform.position.ToString());

		string[] cutscenes = { "cutscene1", "cutscene2", "cutscene3", "cutscene4" };
		foreach (float wait in new[] { 3f, 5, 3, 5 })
		{
			Assert.Equal(1, cutscenes.Count(Shown));
			string shown = cutscenes.First(Shown);
			Engine.Run(wait);
			Assert.NotEqual(shown, cutscenes.FirstOrDefault(Shown));
		}
		Assert.True(Shown("match") && Shown("CF") && Shown("Health Bars"));
		Assert.Equal("cagework", State("Cage"));
		Assert.True(Shown("Ring chair(Clone)") && Shown("Ring ladder(Clone)"));
		Assert.Equal(1, Count("Bellsound plays bellsound"));
		Assert.Equal(10, Get<GameManager>("GameManager").MaxTicketTimer);
		Engine.Run(10);
		Assert.InRange(Get<GameManager>("GameManager").MaxTicketTimer, 3, 5);
	}

	[Fact]
	public void TheFighterMovesRelativeToTheCameraRigAndTurnsToTheEnemy()
	{
		Start();
		StartMatch();
		Transform player = Find("Player").transform;
		Vector3 from = player.position;
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.5f);
		Assert.True(player.position.z - from.z > 0.3f && System.Math.Abs(player.position.x - from.x) < 0.01f);
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 1);
		from = player.position;
		Engine.Run(0.5f);
		Assert.True(player.position.x - from.x > 0.3f);
		Assert.False(Player.locktarget);
		Input.SetAxis("Horizontal", 0);
		Engine.Run(2);
		Assert.True(Player.locktarget);
		Assert.True(Vector3.Dot(player.forward, (Find("Enemy").transform.position - player.position).normalized) > 0.9f);

		Find("Refree").transform.position = player.position + new Vector3(0.5f, 0, 0);
		Press(KeyCode.Q);
		Assert.Equal("Refree", Player.targetToLookAt.name);
	}

	[Fact]
	public void AnAttackInReachHurtsTheEnemyAndAPressDuringItIsIgnored()
	{
		Start();
		StartMatch();
		Find("Enemy").transform.position = new Vector3(0, 0, 0.3f);
		Engine.Run(1);
		int sparks = Resources.FindObjectsOfTypeAll<GameObject>().Count(g => g.name == "Spark(Clone)");
		Press(KeyCode.Y);
		Engine.Run(0.1f);
		Assert.StartsWith("Combat_1_Attack_", State("Player"));
		Press(KeyCode.Y);
		Engine.Run(0.5f);
		Assert.Equal(95, Enemy.DestinationHealth);
		Assert.StartsWith("hit_", State("Enemy"));
		Assert.Equal(1, Count("fight sounds plays punchclip"));
		Assert.Equal(1, Count("Bellsound plays gethitsoundclip"));
		Assert.Equal(sparks + 1, Resources.FindObjectsOfTypeAll<GameObject>().Count(g => g.name == "Spark(Clone)"));

		// A second hit while the health bar still falls takes its 5 as well.
		Engine.Run(1);
		Press(KeyCode.Y);
		Engine.Run(0.5f);
		Assert.True(Enemy.Health > 90);
		Assert.Equal(90, Enemy.DestinationHealth);

		// Out of reach, nothing is hit.
		Engine.Run(1);
		Find("Enemy").transform.position = new Vector3(0, 0, 5);
		float health = Enemy.DestinationHealth;
		Press(KeyCode.O);
		Engine.Run(1);
		Assert.Equal(health, Enemy.DestinationHealth);
	}

	[Fact]
	public void TheEnemyOpensACounterWindowThenAttacks()
	{
		Start();
		StartMatch();
		Assert.True(Until(() => !Enemy.enemycounterattack && Enemy.AttackEnemy, 40));
		TouchableControl counter = Get<TouchableControl>("Counter button");
		Assert.True(Until(() => Shown("Counter indicator") && !counter.disableGui));
		Assert.True(Until(() => State("Enemy").StartsWith("Combat_1_Attack_"), 3));
		Assert.True(counter.disableGui);
		float health = Player.Health;
		Assert.True(Until(() => State("Player").StartsWith("hit_"), 1));
		Engine.Run(1);
		Assert.True(Player.Health < health - 2);
		Assert.Contains("i got hit", Log.ToString());
	}

	[Fact]
	public void InItsReversePeriodTheEnemyCountersAndThePlayerHealthDrains()
	{
		Start();
		StartMatch();
		Assert.True(Until(() => Player.enemycounterAttacking, 40));
		Assert.True(Enemy.enemycounterattack);
		Assert.True(Until(() => State("Enemy").StartsWith("counter_"), 1));
		Assert.StartsWith("fall_", State("Player"));
		float health = Player.Health;
		Engine.Run(0.5f);
		Assert.True(Player.Health < health);
	}

	[Fact]
	public void ACounterAttackInTheWindowKnocksTheEnemyDownForThreeSeconds()
	{
		Start();
		StartMatch();
		Assert.True(Until(() => !Enemy.enemycounterattack && Shown("Counter indicator"), 60));
		Press(KeyCode.T);
		Assert.True(Until(() => State("Player").StartsWith("counter_"), 1));
		Engine.Run(0.1f);
		Assert.StartsWith("fall_", State("Enemy"));
		Assert.True(Get<TrailRenderer>("Weapon trail").enabled);
		Assert.True(Enemy.dead);
		Assert.True(Enemy.Health < 100);
		Engine.Run(1);
		Assert.False(Get<TrailRenderer>("Weapon trail").enabled || Player.counterAttacking);
		Engine.Run(2.1f);
		Assert.False(Enemy.dead);
	}

	[Fact]
	public void AWeaponIsTakenAndThrownAtTheEnemy()
	{
		Start();
		StartMatch();
		GameObject player = Find("Player");
		TouchableControl button = Get<TouchableControl>("Weapon button");
		Assert.True(button.disableGui);
		player.transform.position = new Vector3(1.5f, 0, -1.5f);
		Find("Enemy").transform.position = new Vector3(1.5f, 0, 1);
		Engine.Run(1);
		Assert.True(Player.takeaway && !button.disableGui);
		Assert.Equal("chair", Player.tagobject);
		Press(KeyCode.Y);
		Engine.Run(1);
		Assert.Equal(95, Enemy.DestinationHealth);
		Press(KeyCode.U);
		Assert.True(Player.dummyHandchair.activeSelf);
		Assert.Equal("Throw", State("Player"));
		Engine.Run(0.1f);
		Assert.Null(GameObject.FindGameObjectWithTag("chair"));
		Assert.True(Until(() => GameObject.Find("Thrown Chair(Clone)") != null, 1));
		GameObject thrown = GameObject.Find("Thrown Chair(Clone)");
		// While the thrown chair is still at the player, it can't be taken.
		Engine.Run(Engine.step * 2);
		Assert.False(Player.dummyHandchair.activeSelf || thrown.GetComponent<TakeAwayWeapon>().enabled);
		Assert.False(Player.takeaway || !button.disableGui);
		Assert.True(Until(() => State("Enemy") == "fall", 1));
		Assert.Equal(90, Enemy.DestinationHealth);
		Assert.True(GameObject.Find("Chair camera").GetComponent<Camera>().enabled);
		Engine.Run(2);
		Assert.False(GameObject.Find("Chair camera").GetComponent<Camera>().enabled);
		Engine.Run(1);
		Assert.True(thrown.GetComponent<TakeAwayWeapon>().enabled);
		// Once it lies there, walking into it hurts no one.
		Find("Enemy").transform.position = thrown.transform.position - new Vector3(0, 2, 0);
		Engine.Run(0.1f);
		Assert.Equal(90, Enemy.DestinationHealth);
	}

	/// <summary>Plays a tournament level to its end: the given side's health is set to 0.</summary>
	static void PlayLevelToTheEnd(int level, bool win)
	{
		Start();
		PlayerPrefs.SetInt("HighestLevel0", level);
		Click("MatchManager", "Tournment");
		Click("level" + level, "play");
		Engine.Run(5);
		StartMatch();
		if (win)
			Enemy.Health = 0;
		else
			Player.Health = 0;
		Engine.Run(0.1f);
		Assert.Equal("dead", State(win ? "Enemy" : "Player"));
		string winner = " " + (win ? 0 : PlayerPrefs.GetInt("EnemySelected"));
		Assert.True(Until(() => Shown("Climbing up" + winner) && State("Climbing up" + winner) == "climb", 3));
		Assert.True(Until(() => State("Climbing win" + winner) == "cagetopclimb", 6));
		Assert.True(Until(() => Shown("Match Finish") && Shown(win ? "WinUI" : "LoseUI"), 9));
		Assert.True(Until(() => Shown("LevelCompleteUI"), 6));
		Assert.Equal(1, Count("AdMob: banner shows") - 1);
	}

	[Fact]
	public void ATournamentWinPaysTheLevelsCoinsUnlocksTheNextAndCounts()
	{
		PlayLevelToTheEnd(1, true);
		Assert.Equal(1, Count("Bellsound plays endbell"));
		Assert.True(Shown("WinText") && !Shown("Losetext"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt("HighestLevel0"));
		Assert.Equal(1, PlayerPrefs.GetInt("Matcheswin"));
		Assert.Equal(1, Count("Google Play: score 1 submitted to YOUR_LEADERBOARD_ID"));

		// Replaying an easier level pays it again but unlocks nothing.
		PlayerPrefs.SetInt("SelectedLevel", 0);
		Get<MatchManagerScript>("MatchManager").LevelComplete();
		Assert.Equal(1500, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt("HighestLevel0"));
	}

	[Fact]
	public void ALossPlaysTheKnockoutAndPaysNothing()
	{
		PlayLevelToTheEnd(0, false);
		Assert.True(Shown("Losetext") && !Shown("WinText"));
		Assert.Equal(Vector3.one.ToString(), Find("Knockout").transform.localScale.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins") + PlayerPrefs.GetInt("HighestLevel0") + PlayerPrefs.GetInt("Matcheswin"));
	}

	[Fact]
	public void CampaignAndDailyChallengeWinsPayAThousand()
	{
		Start();
		MatchManagerScript mms = Get<MatchManagerScript>("MatchManager");
		Click("MatchManager", "Campaign");
		mms.LevelComplete();
		Click("MatchManager", "DailyChallenge");
		mms.LevelComplete();
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighestLevel0"));
	}

	[Fact]
	public void ContinuingAfterTheMatchShowsTheStoreWithEveryoneAtFullHealth()
	{
		PlayLevelToTheEnd(0, false);
		Enemy.Health = 40;
		Get<EnemyAI>("Refree").Health = 40;
		Click("MatchManager", "continueButton");
		Assert.True(Shown("Inapps") && !Shown("LevelCompleteUI") && !Shown("Match Finish"));
		Assert.Equal(300, Player.Health + Enemy.Health + Get<EnemyAI>("Refree").Health);
		Assert.Equal(0, PlayerPrefs.GetInt("matchstarted"));
		Assert.True(Get<FreeCameraLook>("Camera Holder").enabled);

		// The next match's end shows its result too, and only then.
		Engine.Run(2.1f);
		Assert.False(Shown("climbcage"));
		Player.Health = 0;
		Assert.True(Until(() => Shown("Match Finish") && Shown("LoseUI"), 20));
	}

	[Fact]
	public void TheCameraRigFollowsThePlayerThenOrbitsAtMatchEnd()
	{
		Start();
		StartMatch();
		Transform rig = Find("Camera Holder").transform;
		Find("Player").transform.position = new Vector3(3, 0, 0);
		Engine.Run(1);
		Assert.True(rig.position.x > 2.5f);
		Player.Health = 0;
		Engine.Run(0.1f);
		Assert.False(Get<FreeCameraLook>("Camera Holder").enabled);
		Vector3 before = rig.forward;
		Engine.Run(1);
		Assert.Equal(20, System.Math.Acos(Vector3.Dot(before, rig.forward)) / Mathf.Deg2Rad, 0);
	}

	[Fact]
	public void TheLeftHandGoesToItsTargetWithTheWeightOfItsCurve()
	{
		Start();
		StartMatch();
		Animator animator = Get<Animator>("Player");
		Assert.Equal(animator.GetFloat("lefthand_IK"), animator.GetIKPositionWeight(AvatarIKGoal.LeftHand));
		Assert.Equal(Find("Left hand target").transform.position.ToString(), animator.GetIKPosition(AvatarIKGoal.LeftHand).ToString());
	}

	[Fact]
	public void RefereesTurnToThePlayerWalkAndEndTheMatch()
	{
		Start();
		Click("wrestler1", "buyselect");
		Transform player = Find("Player").transform, refree = Find("Refree").transform, outside = Find("Refree outside").transform;
		Vector3 start = outside.position;
		Engine.Run(2);
		Assert.True(Vector3.Distance(outside.position, start) > 1);
		// Near its corner it keeps to where it stands, and is sent nowhere far.
		RefreeAI outsideAI = outside.GetComponent<RefreeAI>();
		Assert.True(Until(() => Vector3.Distance(outside.position, outsideAI.targetDestination.position) < outsideAI.distanceToAttack, 10));
		Assert.False(Until(() => Vector3.Distance(outsideAI.targetDesPos, outside.position) > 4.01f, 15));
		Assert.True(Vector3.Dot(refree.forward, (player.position - refree.position).normalized) > 0.9f);
		Player.Health = 0;
		Engine.Run(2.2f);
		Assert.Equal("countdown", State("Refree"));
		Assert.Equal("victory", State("Refree outside"));
	}
}
