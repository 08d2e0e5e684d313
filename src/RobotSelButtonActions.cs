/*
 * Robot-selection carousel. Awake defaults TotalRobotsUnlocked to 1, resets SelectedRobot to 1 and
 * hides the lock overlays for unlocked robots. Next and Prev slide the "Robots" object between
 * fixed local x stops at 0, -40, -80 and -125. At each stop they save that robot as selected if it
 * is unlocked, and otherwise hide the play button. Play goes to LevelSelection through the Loading
 * scene, and Store opens the store directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RobotSelButtonActions : MonoBehaviour {

	public GameObject PlayButton;

	public GameObject Lock2, Lock3, Lock4;

	int TotalUnlockedRobots;




	void Awake()
	{
		if (!PlayerPrefs.HasKey ("TotalRobotsUnlocked")) {
			PlayerPrefs.SetInt ("TotalRobotsUnlocked", 1);
		}

		TotalUnlockedRobots = PlayerPrefs.GetInt ("TotalRobotsUnlocked");


		// Every time this scene opens, the selection restarts at robot 1.
		PlayerPrefs.SetInt ("SelectedRobot", 1);

		
		if (TotalUnlockedRobots >= 2) {
			Lock2.SetActive(false);
		}
		if (TotalUnlockedRobots >= 3) {
			Lock3.SetActive(false);
		}
		if (TotalUnlockedRobots >= 4) {
			Lock4.SetActive(false);
		}
	}









	public void RoboSelNext()
	{
		GameObject RobotsObj = GameObject.Find ("Robots");


		// The exact comparisons mean a press acts only while x equals a stop. In the middle of a
		// 0.5 s tween x sits between stops, so the press does nothing.
		if (RobotsObj.transform.localPosition.x == 0f) {
			iTween.MoveTo (RobotsObj, iTween.Hash ("x", -40, 
			                                        "islocal",true,
			                                        "time", 0.5f, "easetype", iTween.EaseType.linear));
			// When a robot is locked, play is hidden and SelectedRobot keeps its old value.
			// Example: with TotalUnlockedRobots = 1, Next from 0 slides to -40, hides play and
			// leaves SelectedRobot at 1.
			if(TotalUnlockedRobots >= 2) {
				PlayButton.SetActive(true);

				PlayerPrefs.SetInt("SelectedRobot",2);
				
			} else {
				PlayButton.SetActive(false);
			}
		} else if (RobotsObj.transform.localPosition.x == -40f) {
			iTween.MoveTo (RobotsObj, iTween.Hash ("x", -80, 
			                                       "islocal",true,
			                                       "time", 0.5f, "easetype", iTween.EaseType.linear));
			if(TotalUnlockedRobots >= 3) {
				PlayButton.SetActive(true);
				PlayerPrefs.SetInt("SelectedRobot",3);
			} else {
				PlayButton.SetActive(false);
			}
		} else if(RobotsObj.transform.localPosition.x == -80f) {
			iTween.MoveTo (RobotsObj, iTween.Hash ("x", -125, 
			                                       "islocal",true,
			                                       "time", 0.5f, "easetype", iTween.EaseType.linear));
			if(TotalUnlockedRobots >= 4) {
				PlayButton.SetActive(true);
				PlayerPrefs.SetInt("SelectedRobot",4);
			} else {
				PlayButton.SetActive(false);
			}
		}
	}




	public void RoboSelPrev()
	{
		GameObject RobotsObj = GameObject.Find ("Robots");
		
		// This mirrors RoboSelNext in reverse. At x = 0, Prev does nothing.
		if (RobotsObj.transform.localPosition.x == -125f) {

			iTween.MoveTo (RobotsObj, iTween.Hash ("x", -80, 
			                                       "islocal",true,
			                                       "time", 0.5f, "easetype", iTween.EaseType.linear));
			if(TotalUnlockedRobots >= 3) {
				PlayButton.SetActive(true);
				PlayerPrefs.SetInt("SelectedRobot",3);
			} else {
				PlayButton.SetActive(false);
			}

		} else if (RobotsObj.transform.localPosition.x == -80f) {
			iTween.MoveTo (RobotsObj, iTween.Hash ("x", -40, 
			                                       "islocal",true,
			                                       "time", 0.5f, "easetype", iTween.EaseType.linear));
			if(TotalUnlockedRobots >= 2) {
				PlayButton.SetActive(true);
				PlayerPrefs.SetInt("SelectedRobot",2);
			} else {
				PlayButton.SetActive(false);
			}
		} else if(RobotsObj.transform.localPosition.x == -40f) {
			iTween.MoveTo (RobotsObj, iTween.Hash ("x", 0, 
			                                       "islocal",true,
			                                       "time", 0.5f, "easetype", iTween.EaseType.linear));
			
			// Robot 1 needs no unlock check, so play is always shown here.
			PlayButton.SetActive(true);
			PlayerPrefs.SetInt("SelectedRobot",1);
		}

	}

	public void RoboSelPlay()
	{
		// The Loading scene reads this name and opens LevelSelection.
		Loading.Levelname = "LevelSelection";

        SceneManager.LoadScene("Loading");

	}



    public void StoreBtn()
    {
        SceneManager.LoadScene("Store");
    }

}
