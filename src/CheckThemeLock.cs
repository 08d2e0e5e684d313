/*
 * On the theme-selection screen, makes sure TotalLevelsUnlocked exists, defaulting it to 1. It
 * then hides lock overlay n for every n up to that count and slides the Store and Home buttons in
 * one after the other.
 */
using UnityEngine;

public class CheckThemeLock : MonoBehaviour {

	public GameObject ThemeLock2, ThemeLock3, ThemeLock4, ThemeLock5;

	public GameObject StoreBtn, HomeBtn;


	// Use this for initialization
	void Start () {
		// This logs before the default is written, so a first run shows 0.
		Debug.Log ("levels=" + PlayerPrefs.GetInt ("TotalLevelsUnlocked"));
        if(!PlayerPrefs.HasKey("TotalLevelsUnlocked")){
           PlayerPrefs.SetInt("TotalLevelsUnlocked",1);
        }
		// Example: a count of 3 hides ThemeLock2 and ThemeLock3 and leaves locks 4 and 5 visible.
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 2) {
			ThemeLock2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 3) {
			ThemeLock3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 4) {
			ThemeLock4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 5) {
			ThemeLock5.SetActive (false);
		}

		// MoveFrom starts each button at y = -400 and animates it back to its placed position.
		// Home starts 0.5 s after Store.
		iTween.MoveFrom (StoreBtn, iTween.Hash ("y", -400, "time", 0.5f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveFrom (HomeBtn, iTween.Hash ("y", -400, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutElastic));
	}







	// Update is called once per frame
	void Update () {
	
	}

}
