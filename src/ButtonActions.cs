/*
 * Handlers for the menu, level and store buttons. Most scene changes set the static
 * Loading.Levelname and then load the "Loading" scene, which reads that name and opens the real
 * target. So the name must be assigned before LoadLevel("Loading") is called. Theme and level
 * buttons check the saved TotalLevelsUnlocked count in PlayerPrefs first. Store buttons pass a
 * product id string to GoogleIAB.purchaseProduct.
 */
using UnityEngine;
using Prime31;
using UnityEngine.Advertisements;

public class ButtonActions : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void MenuPlay()
	{
		// Loading.Start reads this value to pick the next scene. If it were never set, Loading
		// would fall back to "Menu".
		Loading.Levelname = "ThemeSelection";
		Application.LoadLevel ("Loading");
	}




	public void Store()
	{
		Application.LoadLevel ("Store");
	}




	public void More()
	{
        GameConfigs.mee.ShowMoreGames();
		Debug.Log ("More games here");
	}




	public void Home()
	{
		Loading.Levelname = "Menu";
		Application.LoadLevel ("Loading");
	}




	public void BeachTheme()
	{
		Loading.Levelname = "SharkSelection";
		Application.LoadLevel ("Loading");
	}




	public void UnderwaterTheme()
	{
		// A missing key reads as 0. So with no unlocks saved, or with a count of 2, this button
		// does nothing.
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 3) {
			Loading.Levelname = "UnderWaterScene";
			Application.LoadLevel ("Loading");
		}
	}




	public void LvlSelNext()
	{
		GameObject LvlsObj = GameObject.Find ("Levels");

		Debug.Log ("xval=" + LvlsObj.transform.localPosition.x);
		// The exact comparison with 0 means the slide starts only from the resting position. While
		// the 0.5 s tween runs, or after it ends at -400, further presses are ignored.
		if (LvlsObj.transform.localPosition.x == 0f) {
			iTween.MoveBy (LvlsObj, iTween.Hash ("x", -400, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
	}




	public void LvlSelPrev()
	{
		GameObject LvlsObj = GameObject.Find ("Levels");
		
		Debug.Log ("xval=" + LvlsObj.transform.localPosition.x);
	}




	public void Level1()
	{
		// Level 1 has no unlock check. It is the only level handler that also records the level in
		// StaticVariables.
		StaticVariables._currentLevel = 1;
		PlayerPrefs.SetInt ("CurrentLevel", 1);
		TaskTextManager.levelnoForTask = 1;
		Loading.Levelname = "Level1";
		Application.LoadLevel ("Loading");
	}




	public void Level2()
	{
		// Same pattern as levels 3 to 5: level n opens only when TotalLevelsUnlocked >= n.
		// CurrentLevel and TaskTextManager.levelnoForTask are set before the scene loads.
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 2) {
			PlayerPrefs.SetInt ("CurrentLevel", 2);
			TaskTextManager.levelnoForTask = 2;
			Loading.Levelname = "Level2";
			Application.LoadLevel ("Loading");
		}
	}




	public void Level3()
	{
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 3) {
			PlayerPrefs.SetInt ("CurrentLevel", 3);
			TaskTextManager.levelnoForTask = 3;
			Loading.Levelname = "Level3";
			Application.LoadLevel ("Loading");
		}
	}




	public void Level4()
	{
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 4) {
			PlayerPrefs.SetInt ("CurrentLevel", 4);
			TaskTextManager.levelnoForTask = 4;
			Loading.Levelname = "Level4";
			Application.LoadLevel ("Loading");
		}
	}




	public void Level5()
	{
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 5) {
			PlayerPrefs.SetInt ("CurrentLevel", 5);
			TaskTextManager.levelnoForTask = 5;
			Loading.Levelname = "Level5";
			Application.LoadLevel ("Loading");
		}
	}




	public void NoAds()
	{
		// Only the purchase request is started here. No result is handled in this method.
		GoogleIAB.purchaseProduct ("com.robot.shark.attack.noads");
		Debug.Log ("No Ads here");
	}




	public void Restore()
	{
		Debug.Log ("Restore here");
	}




	public void UnlockAllLevels()
	{
		GoogleIAB.purchaseProduct ("com.robot.shark.attack.unlocklevels");
		Debug.Log ("unlock all levels here");
	}




	public void UnlockAllSharks()
	{
		GoogleIAB.purchaseProduct ("com.robot.shark.attack.unlocksharks");
		Debug.Log ("unlock all sharks here");
	}




	public void UnlockAllRobots()
	{
		GoogleIAB.purchaseProduct ("com.robot.shark.attack.unlockrobots");
		Debug.Log ("unlock all Robots here");
	}




	public void UnlockAllSharksRobots()
	{
		GoogleIAB.purchaseProduct ("com.robot.shark.attack.unlocksharksrobots");
		Debug.Log ("unlock all Sharks Robots here");
	}




	public void UnlockAll()
	{
		GoogleIAB.purchaseProduct ("com.robot.shark.attack.unlockall");
		Debug.Log ("unlock all");
	}


}
