/*
 * Tests the wrestling game's menus by driving the built scene through the static Play helpers, as
 * a player would. Each test starts with Start, which clears saved prefs, reseeds Random and
 * rebuilds the scene. The test then clicks named handlers, advances game time with Engine.Run, and
 * checks three things: which objects are active, the saved PlayerPrefs values, and how many lines
 * the console log holds. Tests share static engine state, so they run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void StartOpensTheMainMenu()
	{
		Start();
		MatchManagerScript mms = Get<MatchManagerScript>("MatchManager");
		Assert.True(Shown("MainMenuUI") && Shown("crossads") && Shown("BGM") && Shown("Sounds"));
		// Of all fighters in the array, only index 0 should be active on a fresh start.
		Assert.Equal(new[] { 0 }, Enumerable.Range(0, mms.Wrestlers.Length).Where(i => mms.Wrestlers[i].activeSelf));
		Assert.Equal(1, Count("BGM plays mainMenusound"));
		Assert.Equal(1, Count("Google Play: connected"));
		// The product is 1 only when both Music and Sound were saved as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Music") * PlayerPrefs.GetInt("Sound"));
		AudienceChange crowd = Get<AudienceChange>("Crowd");
		Texture before = crowd.audiencematerial.mainTexture;
		// After 0.2 s the crowd texture has changed. The two materials swap in step: the first
		// shows audience1 exactly when the second shows audience3.
		Engine.Run(0.2f);
		Assert.NotEqual(before, crowd.audiencematerial.mainTexture);
		Assert.Equal(crowd.audience3 == crowd.audiencematerial1.mainTexture, crowd.audience1 == crowd.audiencematerial.mainTexture);
	}

	[Fact]
	public void WrestlerSelectionShowsItsScreenAlone()
	{
		Start();
		Click("MatchManager", "WrestlerSelection");
		Assert.True(Shown("WrestlerSelectionUI") && Shown("WSUI"));
		Assert.False(Shown("MainMenuUI") || Shown("LevelSelectionUI") || Shown("crossads"));
	}

	[Fact]
	public void AnOwnedFighterIsPickedAndAnUnownedOneBoughtWithCoinsAbovePrice()
	{
		Start();
		Click("MatchManager", "WrestlerSelection");
		// With 5000 coins the buy is refused and the store is asked for a coin pack. The default
		// InAppBilling from Start answers unpaid, so prefs stay unchanged.
		PlayerPrefs.SetInt("TotalCoins", 5000);
		Click("wrestler2", "buyselect");
		Assert.Equal(0, PlayerPrefs.GetInt("wrestler2"));
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, Count("Store: coin_pack not paid"));

		// With 5001 coins the purchase succeeds and 1 coin is left (5001 − 5000). A fighter costs
		// 5000 and needs strictly more coins than that.
		PlayerPrefs.SetInt("TotalCoins", 5001);
		Click("wrestler2", "buyselect");
		Engine.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("wrestler2"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalCoins"));
		Assert.True(Get<PlayerSelection>("wrestler2").playerselect.activeSelf);
		Assert.False(Get<PlayerSelection>("wrestler2").cost.activeSelf);
		Assert.False(Shown("cutscene1"));

		// A second tap on the now-owned fighter selects it (selectedplayer 1) and starts the
		// cutscene instead of buying again.
		Click("wrestler2", "buyselect");
		Assert.Equal(1, PlayerPrefs.GetInt("selectedplayer"));
		Assert.True(Shown("cutscene1"));
	}

	[Fact]
	public void TournamentTilesOpenUpToTheHighestLevel()
	{
		Start();
		// Progress is saved per fighter as HighestLevel plus the fighter index. Fighter 0 is
		// selected by default, so with 2 saved, tiles 0 to 2 show Play and the rest show NotPlay.
		PlayerPrefs.SetInt("HighestLevel0", 2);
		Click("MatchManager", "Tournment");
		Engine.Run(0.1f);
		Assert.True(Shown("LevelSelectionUI") && !Shown("MainMenuUI"));
		for (int i = 0; i < WrestlingScene.levels; i++)
		{
			Assert.Equal(i <= 2, Get<LevelScript>("level" + i).Play.activeSelf);
			Assert.Equal(i > 2, Get<LevelScript>("level" + i).NotPlay.activeSelf);
		}
	}

	[Fact]
	public void PlayingALevelArrangesItsMatch()
	{
		Start();
		PlayerPrefs.SetInt("selectedplayer", 2);
		// Fighter 2 has reached level 2, so level1 and level2 are both playable for it.
		PlayerPrefs.SetInt("HighestLevel2", 2);
		Click("MatchManager", "Tournment");
		Click("level1", "play");
		Assert.True(Shown("Loading"));
		// The count is exactly 1 because Start replaced the log with an empty one.
		Assert.Equal(1, Count("AdMob: banner shows"));
		// Five seconds is enough for loading to finish and save the match choice.
		Engine.Run(5);
		Assert.Equal(1, PlayerPrefs.GetInt("EnemySelected"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.True(Shown("WrestlerSelectionUI") && !Shown("Loading"));

		// The player's own fighter is never the enemy.
		Click("level2", "play");
		Engine.Run(5);
		// On level 2 the enemy is 10 rather than 2, because 2 is the selected fighter.
		Assert.Equal(10, PlayerPrefs.GetInt("EnemySelected"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
	}

	[Fact]
	public void ALockedLevelArrangesNothing()
	{
		Start();
		Click("MatchManager", "Tournment");
		// Nothing was saved, so only level 0 is open and level 3 is locked.
		Click("level3", "play");
		Engine.Run(5);
		Assert.Equal(0, PlayerPrefs.GetInt("EnemySelected") + PlayerPrefs.GetInt("SelectedLevel"));
		Assert.True(Shown("LevelSelectionUI") && !Shown("WrestlerSelectionUI"));
	}

	[Fact]
	public void CampaignStepsThroughItsEnemiesAndFights()
	{
		Start();
		Click("MatchManager", "Campaign");
		MatchManagerScript mms = Get<MatchManagerScript>("MatchManager");
		Assert.True(Shown("CampaignSelectionUI") && mms.Playercampaignwrestlers[0].activeSelf && mms.PlayercampaignwrestlersBoards[0].activeSelf);
		Click("MatchManager", "Previous");
		Assert.Equal(0, PlayerPrefs.GetInt("CampaignEnemy"));
		// The enemy index clamps at both ends: Previous at 0 stays 0, and twelve Next clicks stop
		// at 9. One Previous then leaves only enemy 8 and its board active.
		for (int i = 0; i < 12; i++)
			Click("MatchManager", "Next");
		Assert.Equal(9, PlayerPrefs.GetInt("CampaignEnemy"));
		Click("MatchManager", "Previous");
		Assert.Equal(new[] { 8 }, Enumerable.Range(0, 10).Where(i => mms.Enemycampaignwrestlers[i].activeSelf && mms.EnemycampaignwrestlersBoards[i].activeSelf));

		Click("MatchManager", "Fight");
		Assert.True(Shown("Loading"));
		Assert.Equal(1, Count("AdMob: banner shows"));
		Engine.Run(5);
		Assert.Equal(8, PlayerPrefs.GetInt("EnemySelected"));
		Assert.True(Shown("WrestlerSelectionUI"));
	}

	[Fact]
	public void DailyChallengeShowsARandomEnemy()
	{
		// The check that the enemy is not 0 holds for seed 7; another seed could draw 0.
		Start(seed: 7);
		Click("MatchManager", "DailyChallenge");
		MatchManagerScript mms = Get<MatchManagerScript>("MatchManager");
		int enemy = PlayerPrefs.GetInt("CampaignEnemy");
		Assert.True(Shown("DailyChallengeUI") && !Shown("CampaignSelectionUI"));
		// Exactly one enemy model is active, and it matches the saved CampaignEnemy.
		Assert.Equal(new[] { enemy }, Enumerable.Range(0, 10).Where(i => mms.Enemycampaignwrestlers[i].activeSelf));
		Assert.NotEqual(0, enemy);
	}

	[Fact]
	public void TheStoreAnswersUnpaidAndNothingChanges()
	{
		Start();
		Click("MatchManager", "InApp");
		Assert.True(Shown("Inapps") && !Shown("MainMenuUI"));
		// Level 4 is locked because HighestLevel0 is 0. Selecting it asks the store to unlock all
		// levels, so unlock requests total two together with the unlocklevels click.
		PlayerPrefs.SetInt("SelectedLevel", 4);
		Click("MatchManager", "levelselect");
		Click("MatchManager", "unlocklevels");
		Click("MatchManager", "DonthaveCoins");
		Assert.Equal(2, Count("Store: unlock_all_levels not paid"));
		Assert.Equal(1, Count("Store: coin_pack not paid"));
		// The sum is 0: neither progress nor coins changed after the unpaid answers.
		Assert.Equal(0, PlayerPrefs.GetInt("HighestLevel0") + PlayerPrefs.GetInt("TotalCoins"));

		// An open level asks nothing.
		PlayerPrefs.SetInt("SelectedLevel", 0);
		Click("MatchManager", "levelselect");
		// The store line count stays at 3 (2 + 1), so selecting open level 0 made no request.
		Assert.Equal(3, Count("Store:"));
	}

	[Fact]
	public void APaidPurchaseUnlocksTheFightersLevelsOrAddsCoins()
	{
		Start();
		// PaidBilling reports success at once, so each purchase completes within its click.
		InAppBilling.Instance = new PaidBilling();
		PlayerPrefs.SetInt("selectedplayer", 3);
		Click("MatchManager", "unlocklevels");
		// Only the selected fighter, 3, gets every level unlocked (levels − 1). Fighter 0 keeps 0.
		Assert.Equal(WrestlingScene.levels - 1, PlayerPrefs.GetInt("HighestLevel3"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighestLevel0"));
		PlayerPrefs.SetInt("TotalCoins", 5);
		Click("MatchManager", "DonthaveCoins");
		// The coin pack adds 10000 to the 5 already held.
		Assert.Equal(10005, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void MusicAndSoundSwitchAndSettingsPauseOnlyAMatch()
	{
		Start();
		Click("MatchManager", "MusicOff");
		Click("MatchManager", "SoundOff");
		Assert.False(Shown("BGM") || Shown("Sounds"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound"));
		Click("MatchManager", "MusicOn");
		Click("MatchManager", "SoundOn");
		Assert.True(Shown("BGM") && Shown("Sounds"));

		// From the menu the settings panel opens without pausing; timeScale stays 1.
		Click("MatchManager", "settingson");
		Assert.True(Shown("Settings"));
		Assert.Equal(1, Time.timeScale);
		Click("MatchManager", "SoundClose");
		Assert.False(Shown("Settings"));

		// During a match, settings sets timeScale to 0. An enemy's z then stays the same across a
		// second of engine time, and closing the panel restores 1.
		StartMatch();
		Click("MatchManager", "settingson");
		Assert.Equal(0, Time.timeScale);
		Vector3 walker = Find("Enemy walking 0").transform.position;
		Engine.Run(1);
		Assert.Equal(walker.z, Find("Enemy walking 0").transform.position.z);
		Click("MatchManager", "SoundClose");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheLeaderboardLoadsAndShows()
	{
		Start();
		Click("MatchManager", "showleaderboards");
		Assert.Equal(1, Count("Google Play: leaderboards loaded"));
		Assert.Equal(1, Count("Google Play: leaderboard YOUR_LEADERBOARD_ID shows"));
	}

	[Fact]
	public void LinksOpenAndTheRatingPanelShowsAndHides()
	{
		Start();
		Click("MatchManager", "moregames");
		Click("MatchManager", "rategame");
		Click("MatchManager", "Fblike");
		// Each of the three link buttons writes one OpenURL line.
		Assert.Equal(3, Count("OpenURL https://"));
		Assert.False(Shown("moregamesindcator"));
		// The more-games indicator stays hidden at first and appears within 120 seconds of game
		// time.
		Engine.Run(120);
		Assert.True(Shown("moregamesindcator"));
		Click("MatchManager", "ratingon");
		Assert.True(Shown("rating"));
		Click("MatchManager", "ratingoff");
		Assert.False(Shown("rating"));
	}

	[Fact]
	public void FacebookLogsInThenShares()
	{
		Start();
		Click("Facebook", "facebookloginExample");
		Assert.Equal(1, Count("Facebook: logged in with public_profile, email, user_friends"));
		Click("Facebook", "facebookshareExample");
		Assert.Equal(1, Count("Facebook: shared https://store.example/apps/details?id=com.example.fightgame \"Wrestling Games 2K18 - Real Stars Revolution\""));
	}

	[Fact]
	public void CrossPromotionTilesShowTheirIconsAndOpenTheirGames()
	{
		Start();
		for (int i = 0; i < 6; i++)
			Assert.EndsWith("promotion/icon.png", Get<UnityEngine.UI.Image>("promo" + i).sprite.name);
		// Promo tile indices count from 0, while the game names in the expected links count from
		// 1.
		Click("promo3", "OnClick");
		Click("banner1", "OnMouseDown");
		Assert.Equal(1, Count("OpenURL https://store.example/apps/details?id=com.example.game4"));
		Assert.Equal(1, Count("OpenURL https://store.example/apps/details?id=com.example.game2"));
	}

	[Fact]
	public void AFailedIconFetchKeepsTheOldImage()
	{
		// Writes a one-game list whose icon file does not exist.
		string list = System.IO.Path.GetTempFileName();
		System.IO.File.WriteAllText(list, "<games><game icon=\"missing.png\" link=\"https://store.example/one\" /></games>");
		// Builds the scene without Start, so the console log and store are left as earlier tests
		// set them.
		PlayerPrefs.DeleteAll();
		WrestlingScene.Build();
		// The list path is set after Build but before any frame runs, so the first frame's fetch
		// reads the temp file.
		Find("Promotion").GetComponent<OBMENOReadXML>().xmlurl = list;
		Engine.Run(0.1f);
		// The failed icon load keeps the "blank" sprite, yet the game's link is still stored in
		// the static link1url.
		Assert.Equal("blank", Get<UnityEngine.UI.Image>("promo0").sprite.name);
		Assert.Equal("https://store.example/one", OBMENOReadXML.link1url);
	}
}
