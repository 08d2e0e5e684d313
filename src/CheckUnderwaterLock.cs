/*
 * Underwater counterpart of the theme lock check. Its lock is removed once TotalLevelsUnlocked
 * reaches 3, the same threshold ButtonActions.UnderwaterTheme checks before loading the scene.
 */
using UnityEngine;

public class CheckUnderwaterLock : MonoBehaviour {

	public GameObject UnderwaterLock;

	public GameObject StoreBtn, HomeBtn;


	// Use this for initialization
	void Start () {

          // The default is written before the log, so a first run logs 1.
          if(!PlayerPrefs.HasKey("TotalLevelsUnlocked")){
               PlayerPrefs.SetInt("TotalLevelsUnlocked",1);
          }

		Debug.Log ("levels=" + PlayerPrefs.GetInt ("TotalLevelsUnlocked"));

		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 3) {
			UnderwaterLock.SetActive (false);
		}

		iTween.MoveFrom (StoreBtn, iTween.Hash ("y", -400, "time", 0.5f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveFrom (HomeBtn, iTween.Hash ("y", -400, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutElastic));
	}






	
	// Update is called once per frame
	void Update () {
	
	}
}
