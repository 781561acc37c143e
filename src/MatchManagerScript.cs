/*
 * Runs the wrestling game's screen flow and match lifecycle on one scene object by switching whole
 * groups of GameObjects on and off. Button handlers pick a screen (menu, wrestler selection,
 * tournament levels, campaign, daily challenge, in-app). Each handler also sets currentstate,
 * gamemode and the music clip. playerdance then starts a timed chain of Invoke calls that plays
 * four entrance cutscenes before Matchstart shows the match. LevelComplete and LevelFailed close
 * the match. Selections pass between methods only through PlayerPrefs keys (selectedplayer,
 * EnemySelected, CampaignEnemy, SelectedLevel, winner), so each array indexed by one of them must
 * be long enough for any value stored there.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Pattern;

/// <summary>
/// Every public reference below must be assigned in the inspector. Nearly every method calls
/// SetActive or GetComponent on them without null checks, so a missing one throws on the first
/// screen change.
/// </summary>
public class MatchManagerScript : MonoBehaviour {


	/// <summary>
	/// Used by LevelComplete to submit wins and by showleaderboards. Start reassigns it to the same
	/// literal, so a value typed in the inspector is replaced at startup.
	/// </summary>
	public string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

    public GameObject videomanager;

    public GameObject cutscene1;
    public GameObject donthaveenoughcoins;

    public GameObject cutscene2;

    public GameObject cutscene3;

    public GameObject cutscene4;

    public GameObject match;

    public GameObject CF;

    public GameObject healthbars;

    public GameObject WinText;

    public GameObject Losetext;

    public GameObject LevelCompleteUI;

    public GameObject crossads;

    public GameObject settings;

    public GameObject Inapps;

    public GameObject gamemanager;

    public GameObject DailyChallengeUI;

    public GameObject moregamesindcator;
    /// <summary>
    /// Each screen method assigns the screen it shows, and playerdance sets gameplay. InApp sets
    /// menu even though it hides the main menu.
    /// </summary>
    public enum CurrentState
    {
        menu,
        playerselection,
        levelselection,
        gameplay,
        campaignselection,
        DailychallenegeSelection
    }

    /// <summary>
    /// Decides the coin reward and highest-level bookkeeping in LevelComplete and which branch
    /// continueButton takes. Only DailyChallenge makes enemycampaign pick a random opponent.
    /// </summary>
    public enum GameMode
    {
        None,
        Tournment,
        Campaign,
        DailyChallenge
    }
        

	
    public AudioSource bellaudiosource;
    public AudioClip bellsound;
    public AudioClip mainMenusound;
    public AudioClip wrestlerselectionsound;
    public AudioClip gameplaysound;

    public GameObject playerobject;
    public GameObject Enemyobject;

    public GameObject BGM;

    public GameObject camerawrestler;

    public GameObject dustparticles;

    public GameObject MainMenuUI;

    public GameObject Wrestlerselect;
    public GameObject WrestlerSelectionUI;
    public GameObject WSUI;

    public GameObject LevelSelection;
    public GameObject LevelSelectionUI;

    public GameObject Campaigncrosspromotion;

    public GameObject CampaignSelection;
    public GameObject CampaignSelectionUI;
    

    public GameObject Campaigncamera;

    /// <summary>
    /// Indexed by fighterscount in playerselection and by the saved selectedplayer in
    /// playerselected, so its length must cover both ranges.
    /// </summary>
    public GameObject[] Wrestlers;

    public GameObject[] Playstats;

    public GameObject[] pricesUI;


    public GameObject[] LevelUI;


    /// <summary>
    /// Null entries are skipped by Gameplayobjectenabled but not by Gameplayobjectdisabled.
    /// </summary>
    public GameObject[] GamePlayObjects;


    public GameObject[] climbup;

    public GameObject[] climbupWin;
    /// <summary>
    /// The entrance and walking arrays are indexed by the selectedplayer key. The enemy pair below
    /// is indexed by EnemySelected, so each must hold an entry for every wrestler index that can be
    /// saved.
    /// </summary>
    public GameObject[] playerentrance;
    public GameObject[] playerwalking;

    public GameObject[] enemyentrance;
    public GameObject[] enemywalking;

    /// <summary>
    /// Shown on the result screen. The player array is indexed by selectedplayer, the enemy array
    /// by EnemySelected.
    /// </summary>
    public GameObject[] LevelResultplayer;
    public GameObject[] LevelResultEnemy;



    /// <summary>
    /// The player arrays are indexed by selectedplayer and the enemy arrays by CampaignEnemy. The
    /// enemy arrays need at least ten entries because the daily challenge picks an index from 0 to
    /// 9.
    /// </summary>
    public GameObject[] Playercampaignwrestlers;

    public GameObject[] Enemycampaignwrestlers;

    public GameObject[] PlayercampaignwrestlersBoards;

    public GameObject[] EnemycampaignwrestlersBoards;

    public GameObject CameraControl;

    public GameObject chair;

    public GameObject ladder;


    public GameObject LRplayer;
    public GameObject LREnemy;


    public GameObject cagewrestling;
    public GameObject cageposition;

    public int[] playercost;

    /// <summary>
    /// Coins paid for a tournament win, indexed by the SelectedLevel key, so it needs one entry per
    /// selectable level.
    /// </summary>
    public int[] levelcoins;

    public GameObject playerpos;
    public GameObject enemypos;

    public GameObject climbupposition;
    public GameObject climbuptopposition;
    public GameObject Loading;
    /// <summary>
    /// Static preview indices read by playerselection and levelselect. Being static they are shared
    /// by every instance and must stay below the lengths of the arrays they index.
    /// </summary>
    public static int fighterscount = 0, levelcount = 0;
    /// <summary>
    /// Cached from BGM in Start. Index 0 carries the screen music, and index 1 is enabled only
    /// during gameplay, so BGM needs at least two AudioSource components.
    /// </summary>
    AudioSource[] audiosources;

    public GameObject rating;


    public static int ratingno;

    // Use this for initialization
    void Start()
    {

		
        ratingoff();
        LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
        moregamesindcator.SetActive(true);
        // Invoke timers and Animators run on scaled time, so the cutscene chain and delayed calls
        // stall if the scale is left at 0.
        Time.timeScale = 1f;
        donthaveenoughcoins.SetActive(false);
        currentstate = CurrentState.menu;
        gamemode = GameMode.None;
        // Static handle to the most recently started instance. It stays null until Start has run.
        mms = this;

        // Must run before MainMenu, which indexes audiosources immediately.
        audiosources = BGM.GetComponents<AudioSource>();

        MainMenu();

        playerselected();

    }

    public static MatchManagerScript mms;

    // Update is called once per frame
    void Update()
    {

    }
    public CurrentState currentstate;
    public GameMode gamemode;

    /// <summary>
    /// Holds the per-wrestler key "HighestLevel" plus the selectedplayer number, built in
    /// LevelComplete.
    /// </summary>
    string levelname;

    /// <summary>
    /// Returns to the title screen. It hides every overlay, cutscene and selection panel but keeps
    /// Wrestlerselect and camerawrestler on, so the wrestler stored under selectedplayer shows
    /// behind the menu.
    /// </summary>
    public void MainMenu()
    {
        ratingoff();
        settings.SetActive(false);
        DailyChallengeUI.SetActive(false);
        Inapps.SetActive(false);
        cutscene1.SetActive(false);
        cutscene2.SetActive(false);
        cutscene3.SetActive(false);
        cutscene4.SetActive(false);
        match.SetActive(false);
        Loading.SetActive(false);

        currentstate = CurrentState.menu;



        playerselected();
        // Assigning the clip and calling Play restarts the track from the beginning each time a
        // screen is entered.
        audiosources[0].clip = mainMenusound;
        audiosources[0].Play();
        // The second background source is turned off on every non-gameplay screen and turned on
        // again only in playerdance.
        audiosources[1].enabled = false;

        MainMenuUI.SetActive(true);
        crossads.SetActive(true);

        Wrestlerselect.SetActive(true);
        WrestlerSelectionUI.SetActive(false);
        dustparticles.SetActive(true);
        camerawrestler.SetActive(true);
        WSUI.SetActive(false);

        videomanager.SetActive(true);

        LevelSelection.SetActive(false);
        LevelSelectionUI.SetActive(false);

        healthbars.SetActive(false);

        LevelCompleteUI.SetActive(false);

        CampaignSelection.SetActive(false);

        Campaigncrosspromotion.SetActive(false);

        CampaignSelectionUI.SetActive(false);
        Campaigncamera.SetActive(false);

    }
    /// <summary>
    /// Shows the wrestler picker. It previews the wrestler, stats and price at fighterscount
    /// through playerselection, not the saved selectedplayer.
    /// </summary>
    public void WrestlerSelection()
    {
        ratingoff();
        settings.SetActive(false);
        Inapps.SetActive(false);
        Loading.SetActive(false);
        currentstate = CurrentState.playerselection;
        DailyChallengeUI.SetActive(false);
        audiosources[0].clip = wrestlerselectionsound;
        audiosources[0].Play();
        audiosources[1].enabled = false;
        playerselection();
        MainMenuUI.SetActive(false);
        crossads.SetActive(false);
        healthbars.SetActive(false);
        Wrestlerselect.SetActive(true);
        WrestlerSelectionUI.SetActive(true);
        dustparticles.SetActive(true);
        camerawrestler.SetActive(true);
        WSUI.SetActive(true);
        LevelSelection.SetActive(false);
        LevelSelectionUI.SetActive(false);

        LevelCompleteUI.SetActive(false);
        CampaignSelection.SetActive(false);

        Campaigncrosspromotion.SetActive(false);

        CampaignSelectionUI.SetActive(false);
        Campaigncamera.SetActive(false);

        videomanager.SetActive(true);

    }

    /// <summary>
    /// Enters tournament mode and shows the level list. The wrestler preview, dust and its camera
    /// are turned off here.
    /// </summary>
    public void Tournment()
    {
        ratingoff();
        settings.SetActive(false);
        Inapps.SetActive(false);
        Loading.SetActive(false);
        LevelCompleteUI.SetActive(false);

        gamemode = GameMode.Tournment;
        currentstate = CurrentState.levelselection;

        DailyChallengeUI.SetActive(false);

        audiosources[0].clip = wrestlerselectionsound;
        audiosources[0].Play();
        audiosources[1].enabled = false;

        MainMenuUI.SetActive(false);
        crossads.SetActive(false);
        Wrestlerselect.SetActive(false);
        WrestlerSelectionUI.SetActive(false);
        dustparticles.SetActive(false);
        camerawrestler.SetActive(false);
        WSUI.SetActive(false);
        LevelSelection.SetActive(true);
        LevelSelectionUI.SetActive(true);

        CampaignSelection.SetActive(false);

        Campaigncrosspromotion.SetActive(false);

        CampaignSelectionUI.SetActive(false);
        Campaigncamera.SetActive(false);

        videomanager.SetActive(false);
    }
    /// <summary>
    /// gamemode is assigned before enemycampaign runs because enemycampaign reads it. Setting
    /// Campaign first keeps the stored CampaignEnemy instead of rolling a random one.
    /// </summary>
    public void Campaign()
    {
        ratingoff();
        DailyChallengeUI.SetActive(false);
        settings.SetActive(false);
        Inapps.SetActive(false);
        Loading.SetActive(false);
        gamemode = GameMode.Campaign;
        currentstate = CurrentState.campaignselection;

        PlayerCampaigns();
        enemycampaign();

        audiosources[0].clip = wrestlerselectionsound;
        audiosources[0].Play();
        audiosources[1].enabled = false;

        MainMenuUI.SetActive(false);
        crossads.SetActive(false);
        Wrestlerselect.SetActive(false);
        WrestlerSelectionUI.SetActive(false);
        dustparticles.SetActive(false);
        camerawrestler.SetActive(false);
        WSUI.SetActive(false);
        LevelSelection.SetActive(false);
        LevelSelectionUI.SetActive(false);

        CampaignSelection.SetActive(true);

        Campaigncrosspromotion.SetActive(true);

        CampaignSelectionUI.SetActive(true);
        Campaigncamera.SetActive(true);


        videomanager.SetActive(false);

    }


    /// <summary>
    /// Reuses the campaign scene but shows DailyChallengeUI in place of CampaignSelectionUI.
    /// Because gamemode is set first, enemycampaign rolls a new random opponent on every entry.
    /// </summary>
    public void DailyChallenge()
    {
        ratingoff();
        DailyChallengeUI.SetActive(true);
        settings.SetActive(false);
        Loading.SetActive(false);
        Inapps.SetActive(false);
        gamemode = GameMode.DailyChallenge;
        currentstate = CurrentState.DailychallenegeSelection;

        PlayerCampaigns();
        enemycampaign();

        audiosources[0].clip = wrestlerselectionsound;
        audiosources[0].Play();
        audiosources[1].enabled = false;

        MainMenuUI.SetActive(false);
        crossads.SetActive(false);
        Wrestlerselect.SetActive(false);
        WrestlerSelectionUI.SetActive(false);
        dustparticles.SetActive(false);
        camerawrestler.SetActive(false);
        WSUI.SetActive(false);
        LevelSelection.SetActive(false);
        LevelSelectionUI.SetActive(false);
        CampaignSelection.SetActive(true);

        Campaigncrosspromotion.SetActive(true);
        CampaignSelectionUI.SetActive(false);
        Campaigncamera.SetActive(true);

        videomanager.SetActive(false);
    }
    /// <summary>
    /// Shows the in-app panel and resets gamemode to None. A continueButton press after this finds
    /// no matching branch, and LevelComplete skips its reward branches.
    /// </summary>
    public void InApp()
    {
        ratingoff();
        DailyChallengeUI.SetActive(false);
        settings.SetActive(false);
        Loading.SetActive(false);
        Inapps.SetActive(true);
        LevelCompleteUI.SetActive(false);
        gamemode = GameMode.None;
        currentstate = CurrentState.menu;
        MainMenuUI.SetActive(false);
        crossads.SetActive(false);
        Wrestlerselect.SetActive(false);
        WrestlerSelectionUI.SetActive(false);
        dustparticles.SetActive(false);
        camerawrestler.SetActive(false);
        WSUI.SetActive(false);
        LevelSelection.SetActive(false);
        LevelSelectionUI.SetActive(false);

        CampaignSelection.SetActive(false);

        Campaigncrosspromotion.SetActive(false);

        CampaignSelectionUI.SetActive(false);
        Campaigncamera.SetActive(false);

        videomanager.SetActive(false);

    }


    /// <summary>
    /// Starts a match. It enables the entrance objects for the saved player and enemy, places both
    /// fighters at their start markers and begins the cutscene chain. Timeline: cutscene1 for 3 s,
    /// cutscene2 for 5 s, cutscene3 for 3 s, cutscene4 for 5 s, so Matchstart fires 16 s after this
    /// call.
    /// </summary>
    public void playerdance()
    {
        videomanager.SetActive(false);
        DailyChallengeUI.SetActive(false);
        // Held at 10 during the intro. gamemanagersetup lowers it to a random 3–5 ten seconds
        // after Matchstart.
        gamemanager.GetComponent<GameManager>().MaxTicketTimer = 10;
        settings.SetActive(false);
        Inapps.SetActive(false);
        // Switches the camera from the orbiting menu script to free look for the match.
        CameraControl.GetComponent<FreeCameraLook>().enabled = true;
        CameraControl.GetComponent<rotatearound>().enabled = false;

        Playerentranceenabled();
        Enemyentranceenabled();
        LevelResultPlayers();
        LRplayer.GetComponent<TweenPosition>().enabled = true;
        LREnemy.GetComponent<TweenPosition>().enabled = true;
        playerobject.GetComponent<PlayerSelected>().playerEnabled();
        playerobject.GetComponent<CharacterMovement>().matchover = true;
        Enemyobject.GetComponent<EnemySelected>().EnemyEnabled();



        currentstate = CurrentState.gameplay;
        audiosources[0].clip = gameplaysound;
        audiosources[0].Play();
        audiosources[1].enabled = true;

        MainMenuUI.SetActive(false);
        crossads.SetActive(false);
        Wrestlerselect.SetActive(false);
        WrestlerSelectionUI.SetActive(false);
        dustparticles.SetActive(false);
        camerawrestler.SetActive(false);
        WSUI.SetActive(false);
        LevelSelection.SetActive(false);
        LevelSelectionUI.SetActive(false);

        CampaignSelection.SetActive(false);

        Campaigncrosspromotion.SetActive(false);

        CampaignSelectionUI.SetActive(false);
        Campaigncamera.SetActive(false);

        Gameplayobjectenabled();

        RenderSettings.fog = false;



        cutscene1.SetActive(true);
        cutscene2.SetActive(false);
        cutscene3.SetActive(false);
        cutscene4.SetActive(false);
        match.SetActive(false);
        CF.SetActive(false);
        healthbars.SetActive(false);

        playerobject.transform.position = playerpos.transform.position;
        Enemyobject.transform.position = enemypos.transform.position;

        // Invoke resolves the method by its string name, so renaming playerwalk or any later
        // method in the chain silently breaks the sequence.
        Invoke("playerwalk", 3);

    }

    void playerwalk()
    {
        // The cage is placed at its marker here and again in Matchstart before its animation
        // starts.
        cagewrestling.transform.position = cageposition.transform.position;

        DailyChallengeUI.SetActive(false);

        cutscene1.SetActive(false);
        cutscene2.SetActive(true);
        cutscene3.SetActive(false);
        cutscene4.SetActive(false);
        match.SetActive(false);
        CF.SetActive(false);
        healthbars.SetActive(false);

        Invoke("opponentdance", 5);

    }
    void opponentdance()
    {
        DailyChallengeUI.SetActive(false);
        cutscene1.SetActive(false);
        cutscene2.SetActive(false);
        cutscene3.SetActive(true);
        cutscene4.SetActive(false);
        match.SetActive(false);
        CF.SetActive(false);
        healthbars.SetActive(false);

        Invoke("opponentwalk", 3);

    }

    void opponentwalk()
    {
        cutscene1.SetActive(false);
        cutscene2.SetActive(false);
        cutscene3.SetActive(false);
        cutscene4.SetActive(true);
        match.SetActive(false);
        CF.SetActive(false);
        healthbars.SetActive(false);
        // Last cutscene. Exactly one of cutscene1–4 and match is active at each step of the chain.
        Invoke("Matchstart", 5);

    }
    /// <summary>
    /// Shows the match UI and health bars, plays the cage animation, replaces the chair and ladder,
    /// and rings the bell.
    /// </summary>
    void Matchstart()
    {
        cagewrestling.transform.position = cageposition.transform.position;
        cagewrestling.GetComponent<Animator>().enabled = true;
        cagewrestling.GetComponent<Animator>().Play("cagework");
        Tools();
        // Runs 10 s later. A new playerdance call within that window does not cancel the pending
        // call.
        Invoke("gamemanagersetup",10f);
        cutscene1.SetActive(false);
        cutscene2.SetActive(false);
        cutscene3.SetActive(false);
        cutscene4.SetActive(false);
        match.SetActive(true);
        CF.SetActive(true);
        healthbars.SetActive(true);


        // Ducks both music sources to 0.2 while the bell rings. restartsound puts them back to
        // full volume 3 s later.
        AudioSource[] bgs = BGM.GetComponents<AudioSource>();
        bgs[0].volume = 0.2f;
        bgs[1].volume = 0.2f;

        bellaudiosource.clip = bellsound;
        bellaudiosource.Play();

        Invoke("restartsound", 3);



    }

    void restartsound()
    {
        AudioSource[] bgs = BGM.GetComponents<AudioSource>();
        bgs[0].volume = 1f;
        bgs[1].volume = 1f;

    }

    /// <summary>
    /// Hides all previews, then shows entry fighterscount in Wrestlers, Playstats and pricesUI.
    /// fighterscount must be lower than the length of all three arrays.
    /// </summary>
    public void playerselection()
    {




        for (int i = 0; i < Wrestlers.Length; i++)
        {
            Wrestlers[i].SetActive(false);
        }

        for (int i = 0; i < Playstats.Length; i++)
        {
            Playstats[i].SetActive(false);
        }

        for (int i = 0; i < pricesUI.Length; i++)
        {
            pricesUI[i].SetActive(false);
        }

        Wrestlers[fighterscount].SetActive(true);
        Playstats[fighterscount].SetActive(true);

        pricesUI[fighterscount].SetActive(true);



    }

    /// <summary>
    /// Compares the chosen level with the saved highest level of the current wrestler. With
    /// SelectedLevel 4 and HighestLevel2 = 3 for wrestler 2, the else branch calls unlocklevels on
    /// the GamePlayExample component that must sit on this object. It then shows only
    /// LevelUI[levelcount].
    /// </summary>
    public void levelselect()
    {
        if (PlayerPrefs.GetInt ("SelectedLevel") <= PlayerPrefs.GetInt("HighestLevel" + PlayerPrefs.GetInt("selectedplayer")))
        {
            
        }
        else
        {
            GetComponent<GamePlayExample>().unlocklevels();
            
        }


        for (int i = 0; i < LevelUI.Length; i++)
        {
            LevelUI[i].SetActive(false);
        }





        LevelUI[levelcount].SetActive(true);

    }



    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows Wrestlers[0].
    /// </summary>
    public void playerselected()
    {




        for (int i = 0; i < Wrestlers.Length; i++)
        {
            Wrestlers[i].SetActive(false);
        }


        Wrestlers[PlayerPrefs.GetInt("selectedplayer")].SetActive(true);




    }


    public void Gameplayobjectenabled()
    {
        for (int i = 0; i < GamePlayObjects.Length; i++)
        {
            if (GamePlayObjects[i] != null)
            {
                GamePlayObjects[i].SetActive(true);


            }
        }

    }

    /// <summary>
    /// Unlike the enabling loop, this has no null check, so a null slot throws here.
    /// </summary>
    public void Gameplayobjectdisabled()
    {
        for (int i = 0; i < GamePlayObjects.Length; i++)
        {

            GamePlayObjects[i].SetActive(false);

        }
    }


    /// <summary>
    /// restart is called after SetActive(true), so the walking object's movement starts again from
    /// the activated state for each new match.
    /// </summary>
    public void Playerentranceenabled()
    {
        for (int i = 0; i < playerentrance.Length; i++)
        {
            playerentrance[i].SetActive(false);
        }


        for (int i = 0; i < playerwalking.Length; i++)
        {
            playerwalking[i].SetActive(false);
        }

        playerentrance[PlayerPrefs.GetInt("selectedplayer")].SetActive(true);
        playerwalking[PlayerPrefs.GetInt("selectedplayer")].SetActive(true);
        playerwalking[PlayerPrefs.GetInt("selectedplayer")].GetComponent<movementscript>().restart();
        Debug.Log("selectedplayer" + PlayerPrefs.GetInt("selectedplayer"));

    }



    public void LevelResultPlayers()
    {

        for (int i = 0; i < LevelResultEnemy.Length; i++)
        {
            LevelResultEnemy[i].SetActive(false);
        }

        for (int i = 0; i < LevelResultplayer.Length; i++)
        {
            LevelResultplayer[i].SetActive(false);
        }


        // EnemySelected is written by FightLoading. Until then it reads 0.
        LevelResultEnemy[PlayerPrefs.GetInt("EnemySelected")].SetActive(true);
        LevelResultplayer[PlayerPrefs.GetInt("selectedplayer")].SetActive(true);

    }



    public void Enemyentranceenabled()
    {
        for (int i = 0; i < enemyentrance.Length; i++)
        {
            enemyentrance[i].SetActive(false);
        }


        for (int i = 0; i < enemywalking.Length; i++)
        {
            enemywalking[i].SetActive(false);
        }

        enemyentrance[PlayerPrefs.GetInt("EnemySelected")].SetActive(true);
        enemywalking[PlayerPrefs.GetInt("EnemySelected")].SetActive(true);
        enemywalking[PlayerPrefs.GetInt("EnemySelected")].GetComponent<movementscript>().restart();
    }


    /// <summary>
    /// Shows the win screen and pays out. Campaign and daily wins store 1000 coins. A tournament
    /// win stores levelcoins[SelectedLevel] and may raise the wrestler's highest level. A banner is
    /// requested from the object tagged "ads", which must exist or FindGameObjectWithTag returns
    /// null and the call throws.
    /// </summary>
    public void LevelComplete()
    {
        GameObject.FindGameObjectWithTag("ads").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
        cutscene1.SetActive(false);
        cutscene2.SetActive(false);
        cutscene3.SetActive(false);
        cutscene4.SetActive(false);
        match.SetActive(false);
        CF.SetActive(false);
        Debug.Log("lcUI");
        healthbars.SetActive(false);
        LevelCompleteUI.SetActive(true);
        if (gamemode == GameMode.Campaign)
        {
            PlayerPrefs.SetInt("CurrentLevelCoins", 1000);
        }
        else if (gamemode == GameMode.Tournment)
        {
            PlayerPrefs.SetInt("CurrentLevelCoins", levelcoins[PlayerPrefs.GetInt("SelectedLevel")]);
            levelname = "HighestLevel" + PlayerPrefs.GetInt("selectedplayer");
            // Progress advances only when the won level is at or past the frontier. Winning level
            // 3 with HighestLevel1 = 3 stores 4, and replaying level 1 leaves it at 4.
            if (PlayerPrefs.GetInt("SelectedLevel") >= PlayerPrefs.GetInt(levelname))
            {
                PlayerPrefs.SetInt(levelname, PlayerPrefs.GetInt("SelectedLevel") + 1);
            }
        }

        else if (gamemode == GameMode.DailyChallenge)
        {
            PlayerPrefs.SetInt("CurrentLevelCoins", 1000);

        }

        // The running win count is stored locally and submitted as the leaderboard score, so the
        // board shows total wins.
        PlayerPrefs.SetInt("Matcheswin", PlayerPrefs.GetInt("Matcheswin") + 1);
		Singleton<GooglePlayManager>.Instance.SubmitScoreById (LEADERBOARD_ID, PlayerPrefs.GetInt ("Matcheswin"));

        // Adds whatever CurrentLevelCoins holds at this point to the saved total.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + PlayerPrefs.GetInt("CurrentLevelCoins"));
        WinText.SetActive(true);
        Losetext.SetActive(false);
    }

    public void LevelFailed()
    {
        GameObject.FindGameObjectWithTag("ads").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
        cutscene1.SetActive(false);
        cutscene2.SetActive(false);
        cutscene3.SetActive(false);
        cutscene4.SetActive(false);
        match.SetActive(false);
        CF.SetActive(false);
        Debug.Log("lfUI");
        healthbars.SetActive(false);
        LevelCompleteUI.SetActive(true);
        WinText.SetActive(false);
        // The knockout tween is enabled with a 1 s delay and played forward before Losetext is
        // shown.
        Losetext.GetComponent<knockoutScript>().knockout.GetComponent<TweenScale>().enabled = true;
        Losetext.GetComponent<knockoutScript>().knockout.GetComponent<TweenScale>().delay = 1;
        Losetext.GetComponent<knockoutScript>().knockout.GetComponent<TweenScale>().PlayForward();
        Losetext.SetActive(true);
    }



    /// <summary>
    /// In all three modes it closes the result screen, opens the in-app panel and asks
    /// CharacterMovement.cm to set up a rematch. In GameMode.None nothing happens.
    /// </summary>
    public void continueButton()
    {
        if (gamemode == GameMode.Tournment)
        {
            LevelCompleteUI.SetActive(false);
            InApp();
            CharacterMovement.cm.rematch();
        }
        else if (gamemode == GameMode.Campaign)
        {
            LevelCompleteUI.SetActive(false);
            InApp();
            CharacterMovement.cm.rematch();
        }
        else if (gamemode == GameMode.DailyChallenge)
        {
            LevelCompleteUI.SetActive(false);
            InApp();
            CharacterMovement.cm.rematch();
        }



    }




    /// <summary>
    /// Destroys at most one existing object tagged "chair" and one tagged "Ladder", then
    /// instantiates fresh copies from the prefabs. Destroy takes effect at the end of the frame, so
    /// old and new copies briefly coexist.
    /// </summary>
    public void Tools()
    {
        if (GameObject.FindGameObjectWithTag("chair") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("chair"));
        }
        if (GameObject.FindGameObjectWithTag("Ladder") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("Ladder"));
        }
        Instantiate(chair);
        Instantiate(ladder);



    }




    /// <summary>
    /// Shows only the saved selectedplayer's figure and board on the campaign screen.
    /// </summary>
    public void PlayerCampaigns()
    {
        for (int i = 0; i < Playercampaignwrestlers.Length; i++)
        {
            Playercampaignwrestlers[i].SetActive(false);



        }


        for (int i = 0; i < PlayercampaignwrestlersBoards.Length; i++)
        {
            PlayercampaignwrestlersBoards[i].SetActive(false);
        }


        Playercampaignwrestlers[PlayerPrefs.GetInt("selectedplayer")].SetActive(true);
        PlayercampaignwrestlersBoards[PlayerPrefs.GetInt("selectedplayer")].SetActive(true);

    }



    /// <summary>
    /// Shows the enemy figure and board for the CampaignEnemy key. In daily challenge mode it first
    /// stores a random index.
    /// </summary>
    public void enemycampaign()
    {

        for (int i = 0; i < Enemycampaignwrestlers.Length; i++)
        {
            Enemycampaignwrestlers[i].SetActive(false);
        }


        for (int i = 0; i < EnemycampaignwrestlersBoards.Length; i++)
        {
            EnemycampaignwrestlersBoards[i].SetActive(false);
        }
        if (gamemode == GameMode.DailyChallenge)
        {
            // Integer RandomRange excludes its upper bound, so the index is 0 to 9.
            PlayerPrefs.SetInt("CampaignEnemy", Random.RandomRange(0, 10));

        }
        else
        {

        }
        // Outside daily mode the stored value is used as is, after Next and Previous have kept it
        // in range.
        Enemycampaignwrestlers[PlayerPrefs.GetInt("CampaignEnemy")].SetActive(true);
        EnemycampaignwrestlersBoards[PlayerPrefs.GetInt("CampaignEnemy")].SetActive(true);

    }


    /// <summary>
    /// Shows the winner's figure climbing from climbupposition, with the top-of-cage figure reset
    /// to "New State". The winner key selects the same index in both arrays.
    /// </summary>
    public void reclimbcage()
    {
        for (int i = 0; i < climbup.Length; i++)
        {
            climbup[i].SetActive(false);
        }
        for (int i = 0; i < climbup.Length; i++)
        {
            climbup[i].SetActive(false);
        }
        for (int i = 0; i < climbupWin.Length; i++)
        {
            climbupWin[i].SetActive(false);
        }
        climbup[PlayerPrefs.GetInt("winner")].transform.position = climbupposition.transform.position;
        climbupWin[PlayerPrefs.GetInt("winner")].transform.position = climbuptopposition.transform.position;
        climbup[PlayerPrefs.GetInt("winner")].SetActive(true);
        climbup[PlayerPrefs.GetInt("winner")].GetComponent<Animator>().Play("climb");

        climbupWin[PlayerPrefs.GetInt("winner")].SetActive(true);
        climbupWin[PlayerPrefs.GetInt("winner")].GetComponent<Animator>().Play("New State");


    }
    /// <summary>
    /// Reverse of reclimbcage: the climbing figure is idle and the top figure plays "cagetopclimb".
    /// </summary>
    public void reclimbcagetop()
    {
        for (int i = 0; i < climbup.Length; i++)
        {
            climbup[i].SetActive(false);
        }

        for (int i = 0; i < climbupWin.Length; i++)
        {
            climbupWin[i].SetActive(false);
        }
        climbup[PlayerPrefs.GetInt("winner")].transform.position = climbupposition.transform.position;
        climbupWin[PlayerPrefs.GetInt("winner")].transform.position = climbuptopposition.transform.position;
        climbup[PlayerPrefs.GetInt("winner")].SetActive(true);
        climbup[PlayerPrefs.GetInt("winner")].GetComponent<Animator>().Play("New State");

        climbupWin[PlayerPrefs.GetInt("winner")].SetActive(true);
        climbupWin[PlayerPrefs.GetInt("winner")].GetComponent<Animator>().Play("cagetopclimb");

    }

    /// <summary>
    /// Moves to the next campaign enemy and stops at the last one. With ten enemies, 9 stays 9.
    /// </summary>
    public void Next()
    {
        if (PlayerPrefs.GetInt("CampaignEnemy") < Enemycampaignwrestlers.Length - 1)
        {
            PlayerPrefs.SetInt("CampaignEnemy", PlayerPrefs.GetInt("CampaignEnemy") + 1);

        }

        enemycampaign();


    }
    /// <summary>
    /// Stops at 0, so pressing Previous on the first enemy only refreshes the display.
    /// </summary>
    public void Previous()
    {
        if (PlayerPrefs.GetInt("CampaignEnemy") > 0)
        {
            PlayerPrefs.SetInt("CampaignEnemy", PlayerPrefs.GetInt("CampaignEnemy") - 1);

        }
        enemycampaign();
    }

    /// <summary>
    /// Shows the loading panel and a banner, then calls FightLoading after 5 s.
    /// </summary>
    public void Fight()
    {
        Loading.SetActive(true);
        GameObject.FindGameObjectWithTag("ads").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
        Invoke("FightLoading", 5);
    }

    /// <summary>
    /// Copies the browsed campaign enemy into EnemySelected, which the entrance and result methods
    /// index by, then opens wrestler selection.
    /// </summary>
    public void FightLoading()
    {
        Loading.SetActive(false);
        PlayerPrefs.SetInt("EnemySelected", PlayerPrefs.GetInt("CampaignEnemy"));
        WrestlerSelection();

    }

    public void loadingon()
    {
        GameObject.FindGameObjectWithTag("ads").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
        Loading.SetActive(true);

    }
    public void loadingoff()
    {
        Loading.SetActive(false);

    }


    /// <summary>
    /// Integer RandomRange excludes its upper bound, so the value is 3, 4 or 5.
    /// </summary>
    public void gamemanagersetup()
    {
        gamemanager.GetComponent<GameManager>().MaxTicketTimer =Random.RandomRange(3,6);
    }



    public void DonthaveCoins()
    {
        GetComponent<GamePlayExample>().Boost();

    }

    public void DHC()
    {

    }



	/// <summary>
	/// Loads the leaderboards before requesting the one with LEADERBOARD_ID.
	/// </summary>
	public void showleaderboards(){
		Singleton<GooglePlayManager>.Instance.LoadLeaderBoards ();
		Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById (LEADERBOARD_ID);




	}
    /// <summary>
    /// Hides the indicator after opening the store page. indicatorEnable shows it again 120 s
    /// later.
    /// </summary>
    public void moregames()

    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        moregamesindcator.SetActive(false);
        Invoke("indicatorEnable",120);

    }

    public void rategame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.wrestlinggame");
    }

    public void indicatorEnable()
    {
        moregamesindcator.SetActive(true);
    }

    public void ratingon()
    {
        rating.SetActive(true);
    }

    /// <summary>
    /// Called at the start of each screen method so the rating prompt never stays over a new
    /// screen.
    /// </summary>
    public void ratingoff()
    {
        rating.SetActive(false);
    }

    public void unlocklevels()
    {
        GetComponent<GamePlayExample>().unlocklevels();
    }

    public void Fblike()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }
}
