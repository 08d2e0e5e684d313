/*
 * Runs the level countdown and fails the level when it reaches zero. ResetTimer picks the starting
 * seconds from GameManager._killnumber. FixedUpdate counts down while the timer runs and help is
 * not showing, and writes mm:ss to the object named TimerText. At zero it stops the count, sets
 * Attack to 0 and calls CallLevelFail once, unless the level was completed.
 */
using UnityEngine;
using System;

public class TimeManager : MonoBehaviour
{
	public static TimeManager instance;
	public GUISkin TimeSkin;
	GameObject GameM;
	GUIText TimerText;
	public static bool isnotReset = true;
 
	static public bool LevelFailed = false;
    public static float startTime;
	public static float restSeconds ;
	public static int roundedRestSeconds;
    private int displaySeconds;
    private int displayMinutes;
   	private int countDownSeconds;
	
	public GameObject _levelFail;
	
	private  GUIStyle myStyle = new GUIStyle();
	
	public static string text;
	  private Font myFont;
	  private bool start= false;
    private float timePos = 0;
 
	public static float guiTime = 0.0f;
  	bool timerfalse;
 
    void Start()
    {
		 _levelFail.gameObject.SetActive(false);
		LevelFailed = false;
		  instance = this; 
        ResetTimer();
		
		ControlFontSize(TimeSkin);
		GameM = GameObject.Find("GameManager");
		TimerText = GameObject.Find("TimerText").GetComponent<GUIText>();
			
      }
	static public void ResetTimer()
	{
	 startTime = Time.time;
		
		// For example, 3 gives 65 seconds, and any value outside 1 to 15 gives 280.
		switch(GameManager._killnumber)
		{
	case 1:
			guiTime = 150.0f;
			break;
	case 2:
			guiTime = 90.0f;
			break;
	case 3:
			guiTime = 65.0f;
			break;
	case 4:
			guiTime =75.0f;
			break;
	case 5:
			guiTime =85.0f;
			break;
	case 6:
			guiTime = 70.0f;
			break;
	case 7:
			guiTime = 80.0f;
			break;
	case 8:
			guiTime = 100.0f;
			break;
	case 9:
			guiTime = 115.0f;
			break;
	case 10:
			guiTime = 125.0f;
			break;
			
	case 11:
			guiTime = 135.0f;
			break;
	case 12:
			guiTime = 150.0f;
			break;
	case 13:
			guiTime = 160.0f;
			break;
	case 14:
			guiTime = 180.0f;
			break;
	case 15:
			guiTime = 200.0f;
			break;
			
	default:
			guiTime =280.0f;
			break;
		}
	  }
	
	void IncreaseTime()
	{
	
		guiTime +=10;
	}
	
	public string GetTime()
	{
	
		return text;
	}
	
	public float GetTimeFloat()
	{
	
		return guiTime;
	}
	
	void TimerFalse()
	{
		timerfalse = true;
	}

    void FixedUpdate()
    {
		if(timerfalse == false && PlayerPrefs.GetString("HelpShowing")!= "true")
		{
		guiTime -= Time.deltaTime;
		
		// countDownSeconds is only ever 0, so this equals minus guiTime. For example, guiTime 65.3
		// gives -65.3, rounded up to -65, which shows as 01:05 because -65 % 60 is -5 and -65 / 60
		// is -1.
		restSeconds = countDownSeconds - guiTime;
		
		if(restSeconds == 60)
		{
			print("One Minute Left");
		}
		
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		
		displaySeconds = Math.Abs(roundedRestSeconds % 60);
		
		displayMinutes = Math.Abs(roundedRestSeconds  / 60);
	
		 text = string.Format("{0:00}:{1:00}", displayMinutes,  displaySeconds);
		 
		TimerText.text = text;
		
		if(guiTime<=0)
		{
			countDownSeconds = 0;
			restSeconds = 0;
			guiTime = 0;
			timerfalse = true;
			PlayerPrefs.SetInt("Attack",0);
		}
		}
		
		// This check sits outside the pause check, so the fail can happen while help is showing.
		// LevelFailed makes it run only once.
		if(guiTime <=0 && !GameManager.LevelCompleted && LevelFailed == false )
		{
			CallLevelFail();
		}
   	}
	
	void ControlFontSize(GUISkin gSkin)
	{
	}
	
	public void CallLevelFail()
	{
	 	GameManager._gameManagerScript.LevelHasFailed();
		
		_levelFail.gameObject.SetActive(true);
		LevelFailed = true;
	  }
}
