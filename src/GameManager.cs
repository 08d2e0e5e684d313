/*
 * Runs the level flow for a scene. Start picks a kill target, reads the level number from the
 * scene name and sizes the win board. Update compares TargetsFinished, incremented by Enemy, with
 * LevelTarget. Once the target is reached without a failure, it plays win music and schedules
 * FinishLevel, which unlocks the next island, shows the win page and pays rewards. Controller
 * reaches LevelHasFailed through the static _gameManagerScript, and the quit popup pauses and
 * resumes with Time.timeScale.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour {

    #region Variables

    /// <summary>
    /// Set by the first instance to be enabled and cleared on disable. Controller calls through it.
    /// </summary>
    public static GameManager _gameManagerScript;
    public int LevelTarget;
    public int CurrentLevel;
    public int Bonus;
    
    public int _levelFailMusicPlay;

    /// <summary>
    /// Static and incremented by Enemy.DestroyMe; reset to 0 in Start for each level.
    /// </summary>
    public static int TargetsFinished;
    public static int _killnumber;
	public static bool LevelCompleted=false;

    public GUIText ScoreHUD;
	public GUIText CounterText;
	public GUITexture CongratsBoard;
	public GUITexture NextButton;
	public GUITexture Share;

    public GameObject WishBoard;
	public GameObject Controlls;
    public GameObject gameHUD;
    public GameObject _adFREE;
    public GameObject InGameCanvas;


    public static int TargetRef;
    public static int _prevTask;

    public UIparent _LevelWinPage;
    public UIparent _GameWinPage;

    public GUIText ScoreText;
    public GUIText TotalScore;
    public GUIText BonusScore;
    public AudioSource _peopleScream;
    public AudioSource _levelFailMusic;
    public AudioSource _winMusic;

    /// <summary>
    /// Set by both the win path and the fail path, so only one ad is scheduled per level outcome.
    /// </summary>
    public bool checkAdd;

    private float buildTexPageWidth = 1280f;
    private float buildTexPageHeight = 800f;

    public GameObject mg_winTxt;

    #endregion

    /// <summary>
    /// Only the first enabled instance claims the static slot. In IntroScene, shark 1 is also
    /// forced as the selection.
    /// </summary>
    private void OnEnable()
    {
        if (_gameManagerScript == null)
        {
            _gameManagerScript = this;
            if (Application.loadedLevelName == "IntroScene")
            {
                StaticVariables._sharkSelected = 1;
            }
        }
    }

    void OnDisable()
    {
        if (_gameManagerScript != null)
        {
            _gameManagerScript = null;
        }
    }
    
    void Start () {

        if (Application.loadedLevelName == "IntroScene")
        {
            mg_winTxt.SetActive(false);
        }

        checkAdd = false;
        _levelFailMusicPlay = 0;

        _peopleScream = GameObject.FindGameObjectWithTag("PeopleScream").GetComponent<AudioSource>();
        _levelFailMusic = GameObject.FindGameObjectWithTag("LevelFailMusic").GetComponent<AudioSource>();
        _winMusic = GameObject.FindGameObjectWithTag("WinMusic").GetComponent<AudioSource>();

        gameHUD = GameObject.Find("HealthBarObjs");
        // On a new mission, the upper bound of Random.Range with int arguments is exclusive, and
        // _prevTask++ passes the old value. Example: task 5 with limit 9 gives a target of 5 to 8
        // and _prevTask 6. Each new mission raises the limit by one, up to 15, and a task of 12 or
        // more wraps back to 3.
        if (!StaticVariables._retryMission)
        {
            if (StaticVariables._presentKillTask >= 12)
            {
                StaticVariables._presentKillTask = 3;
            }
            _prevTask = StaticVariables._presentKillTask;
            Debug.Log("Set Level Target here");
            LevelTarget = UnityEngine.Random.Range(_prevTask++, StaticVariables._limitInc);
            if (StaticVariables._limitInc < 15)
            {
                StaticVariables._limitInc += 1;
            }

            _killnumber = LevelTarget;
            StaticVariables._presentKillTask = LevelTarget;
        }
        else
        {
            // A retry keeps the same target, which LevelHasFailed saved.
            LevelTarget = StaticVariables._presentKillTask;
        }
        TargetRef = LevelTarget;
        CounterText = GameObject.Find("CounterText").GetComponent<GUIText>();
        // Resets the time scale, since the quit popup or help may have left it at 0.
        Time.timeScale = 1f;
        WishBoard.gameObject.SetActive(false);
        TargetsFinished = 0;
        LevelCompleted = false;

        // Outside the intro, the scene name must follow the pattern that AssignCurrentLevel
        // parses.
        if (Application.loadedLevelName != "IntroScene")
        {
            AssignCurrentLevel();
            PlayerPrefs.SetInt("Level", CurrentLevel);
        }
        
        Controlls=GameObject.Find("Controlls");

        GuiTextureSizer(CongratsBoard, 852, 606);
        GuiTextureSizer(NextButton, 84, 83);
        ScoreHUD = GameObject.Find("ScoreHUD").GetComponent<GUIText>();
        GuiTextureSizer(Share, 84, 83);

        CongratsBoard.transform.position = new Vector3(0.2f, 0.15f, 0);
        NextButton.transform.position = new Vector3(0.65f, 0.2f, 1);
        Share.transform.position = new Vector3(0.4f, 0.2f, 1);
        
        print("calling add in INGAME");
        // Marks the first play of each level under a key built from "SC1LV" and the level number.
        if (PlayerPrefs.GetInt("SC1LV" + CurrentLevel, 0) == 0)
        {
            PlayerPrefs.SetInt("SC1LV" + CurrentLevel, 1);
            Debug.Log("done tracking for SC1 level No=" + CurrentLevel);
        }    
    }
    
	void Update () {
        ScoreHUD.text = PlayerPrefs.GetInt("LevelScore").ToString();
	
		// LevelCompleted makes this block run once. The win page waits one second in FinishLevel.
		if (TargetsFinished >= LevelTarget && !TimeManager.LevelFailed && !LevelCompleted) {
			LevelCompleted = true;
            if (_peopleScream.isPlaying)
            {
                _peopleScream.Stop();
            }
            if (!_winMusic.isPlaying)
            {
                _winMusic.Play();
            }
            Invoke("FinishLevel", 1f);
			Debug.Log ("Level Complete");
			GameObject.Find("HealthBarObjs").SetActive(false);
		}

        InputActions();
	}

    void InputActions()
    {
        // Escape opens the quit popup only after Controller has set sb_taskSeen.
        if (Input.GetKeyDown(KeyCode.Escape) && Controller.sb_taskSeen)
        {
            QuitLevelPopUp();
        }
    }

    /// <summary>
    /// Drops the first five characters and parses the rest: "Level7" gives 7. A shorter name throws
    /// ArgumentOutOfRangeException, and a non-numeric remainder throws FormatException.
    /// </summary>
    void AssignCurrentLevel()
    {
        string name = Application.loadedLevelName;
        string strLvl = name.Substring(5);
        CurrentLevel = Int32.Parse(strLvl);

        StaticVariables._currentLevel = CurrentLevel;
        StaticVariables._nextLevel = CurrentLevel + 1;
        Debug.Log("Curr Level Is _" + CurrentLevel);
    }

	void FinishLevel()
	{
        Controlls.gameObject.SetActive(false);
        InGameCanvas.SetActive(false);
        // The island unlock value only ever rises, to the highest completed level plus one.
        if (CurrentLevel + 1 > PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked))
        {
            PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, CurrentLevel+1);
        }
        
        LevelCompleteUI();
	}

	void OnGUI()
	{
		CounterText.text = string.Format ("{0}/{1}",TargetsFinished,LevelTarget);
	}


    private void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        guiTexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

    void LevelCompleteUI()
    {

        int _CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
        int _TotalLevelsUnlocked = PlayerPrefs.GetInt("TotalLevelsUnlocked");
        // Raises TotalLevelsUnlocked when the stored CurrentLevel has caught up with it.
        if (_CurrentLevel >= _TotalLevelsUnlocked) //for increasing the unlocked levels
        {
            PlayerPrefs.SetInt("TotalLevelsUnlocked", _CurrentLevel + 1);
        }
        Debug.Log("lvl com=" + PlayerPrefs.GetInt("TotalLevelsUnlocked"));

        _LevelWinPage.MoveInGUI();
        if (Application.loadedLevelName == "IntroScene")
        {
            Invoke("TextMsgWin", 1f);
        }
        // Int Random.Range(4, 6) returns 4 or 5, so level 3 gives a bonus of 120 or 150.
        Bonus = CurrentLevel * 10 * Mathf.RoundToInt(UnityEngine.Random.Range(4, 6));
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("LevelScore") + Bonus);
        ScoreText.text = PlayerPrefs.GetInt("LevelScore").ToString();
        TotalScore.text=PlayerPrefs.GetInt("TotalScore").ToString();
        BonusScore.text=Bonus.ToString();


		// Cash tiers by level score: under 500 pays 500, under 1000 pays 750, under 2000 pays 900,
		// under 3000 pays 1000, otherwise 1250. Example: 12 kills give 1200 and pay 900.
		if (PlayerPrefs.GetInt ("LevelScore") <500) {
			PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 500);
		} else if (PlayerPrefs.GetInt ("LevelScore") >=500 && PlayerPrefs.GetInt ("LevelScore") < 1000) {
			PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 750);
		} else if (PlayerPrefs.GetInt ("LevelScore") >= 1000 && PlayerPrefs.GetInt ("LevelScore") < 2000) {
			PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 900);
		} else if (PlayerPrefs.GetInt ("LevelScore") >= 2000 && PlayerPrefs.GetInt ("LevelScore") < 3000) {
			PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 1000);
		} else if (PlayerPrefs.GetInt ("LevelScore") >= 3000) {
			PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + 1250);
		}

        checkAdd = true;
        // Setting checkAdd first keeps a later LevelHasFailed from scheduling a second ad.
        Invoke("LevelCompletedADD", 1.5f);

        // Purchase prompts depend on per-level play counters held in StaticVariables.
        if (!StaticVariables.sv_allLevelsUnlocked)
        {
            if (StaticVariables._lvl1played == 2 && CurrentLevel == 1)
            {
                BuyLevelsCall();
            }
            else if (StaticVariables._lvl2played == 2 && CurrentLevel == 2)
            {
                BuyLevelsCall();
            }
            else if (StaticVariables._lvl3played == 2 && CurrentLevel == 3)
            {
                BuyLevelsCall();
            }
            else if (StaticVariables._lvl5played == 1 && CurrentLevel == 5)
            {
                BuyLevelsCall();
            }
        }

        if (!StaticVariables.sv_allSharksUnlocked)
        {
            if (StaticVariables._lvl2played == 0 && CurrentLevel == 2)
            {
                BuySharksCall();
            }
            else if (StaticVariables._lvl3played == 0 && CurrentLevel == 3)
            {
                BuySharksCall();
            }
            else if (StaticVariables._lvl4played == 1 && CurrentLevel == 4)
            {
                BuySharksCall();
            }
            else if (StaticVariables._lvl5played == 2 && CurrentLevel == 5)
            {
                BuySharksCall();
            }
        }
    }


    void GameCompleteUI()
    {
    }

    /// <summary>
    /// Controller calls this every frame while health is at or below zero. _levelFailMusicPlay and
    /// checkAdd limit the music and the ad to one start each.
    /// </summary>
    public void LevelHasFailed()
    {
        if (_peopleScream.isPlaying)
        {
            _peopleScream.Stop();
        }
        if (!_levelFailMusic.isPlaying && _levelFailMusicPlay == 0)
        {
            _levelFailMusic.Play();
            _levelFailMusicPlay = 1;
        }

        // Saves the target so that a retry replays the same count.
        if (Application.loadedLevelName != "IntroScene")
        {
            StaticVariables._presentKillTask = LevelTarget;
        }
        
        gameHUD.gameObject.SetActive(false);
        Controlls.gameObject.SetActive(false);

        if (!checkAdd)
        {
            Invoke("LevelFailed", 1.5f);
            checkAdd = true;
        }
    }
    void LevelFailed()
    {
        GameConfigs.mee.ShowAd();
        print("calling add in LEVEL FAIL");
    }
    void LevelCompletedADD()
    {
        GameConfigs.mee.ShowAd();
        print("calling add in LEVEL COMP");
    }
    public void BuyLevelsCall()
    {
        Debug.Log("Calling buyLevels popup");
    }

    public void BuySharksCall()
    {
        Debug.Log("Calling buySharks popup");
    }
    /// <summary>
    /// Pauses by setting timeScale to 0 and hides the HUD. NoQuitLevel undoes both, and
    /// YesQuitLevel resumes and then fails the level.
    /// </summary>
    public void QuitLevelPopUp()
    {
        gameHUD.SetActive(false);
        Controlls.SetActive(false);
        Time.timeScale=0f;
    }
    public void YesQuitLevel()
    {
        Time.timeScale=1f;
        // Sets the fail flag first, so Update's completion check ignores any later kills.
        TimeManager.LevelFailed=true;
        TimeManager.instance.CallLevelFail();
        LevelHasFailed();

    }
    public void NoQuitLevel()
    {
        Time.timeScale = 1f;
        gameHUD.SetActive(true);
        Controlls.SetActive(true);

    }

    /// <summary>
    /// In the intro, this is invoked one second after the win page is shown.
    /// </summary>
    public void TextMsgWin() {

        mg_winTxt.SetActive(true);
    }


}
