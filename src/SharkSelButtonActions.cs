/*
 * Drives a four-shark selection carousel. On load it reads the unlocked count from PlayerPrefs,
 * defaulting it to 1, and hides the lock overlay of each shark that count covers. Next and Prev
 * tween the "Sharks" object between fixed local x positions 0, -36, -72 and -108, and the current
 * x decides which step applies. The Play button is shown and "SelectedShark" is stored only when
 * the target shark is unlocked. Play and Store switch scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SharkSelButtonActions : MonoBehaviour 
{
	public GameObject PlayButton;
	public GameObject Lock2, Lock3, Lock4;
	
	int TotalUnlockedSharks;

	void Awake()
	{
		if (!PlayerPrefs.HasKey("TotalSharksUnlocked")) 
		{
			PlayerPrefs.SetInt ("TotalSharksUnlocked", 1);
		}
		
		TotalUnlockedSharks = PlayerPrefs.GetInt ("TotalSharksUnlocked");
		// Resets the stored choice to shark 1 on every load.
		PlayerPrefs.SetInt ("SelectedShark", 1);

		// Each check is independent, so a count of 3 hides Lock2 and Lock3 but leaves Lock4
		// visible.
		if (TotalUnlockedSharks >= 2) 
		{
			Lock2.SetActive(false);
		}
		if (TotalUnlockedSharks >= 3) 
		{
			Lock3.SetActive(false);
		}
		if (TotalUnlockedSharks >= 4) 
		{
			Lock4.SetActive(false);
		}
	}

	public void SharkSelNext()
	{
		GameObject sharks = GameObject.Find ("Sharks");

		// Exact float comparisons: while a 0.5 s tween is running, x matches none of the listed
		// values, so a press then does nothing.
		if (sharks.transform.localPosition.x == 0) 
		{
			iTween.MoveTo (sharks, iTween.Hash ("x", -36, "z", -90, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));

			// With only 1 shark unlocked, moving to shark 2 hides Play and leaves SelectedShark at
			// its previous value.
			if (TotalUnlockedSharks >= 2) 
			{
				PlayButton.SetActive (true);
				PlayerPrefs.SetInt ("SelectedShark", 2);
			}
			else
			{
				PlayButton.SetActive (false);
			}
		
		}
		else if (sharks.transform.localPosition.x == -36) 
		{
			iTween.MoveTo (sharks, iTween.Hash ("x", -72, "z", -105, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));

			if (TotalUnlockedSharks >= 3) 
			{
				PlayButton.SetActive(true);
				PlayerPrefs.SetInt ("SelectedShark", 3);
			}
			else
			{
				PlayButton.SetActive (false);
			}
		
		}
		else if (sharks.transform.localPosition.x == -72) 
		{
			iTween.MoveTo (sharks, iTween.Hash ("x", -108, "z", -118, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
		
			if (TotalUnlockedSharks >= 4) 
			{
				PlayButton.SetActive (true);
				PlayerPrefs.SetInt ("SelectedShark", 4);
			}
			else 
			{
				PlayButton.SetActive (false);
			}
		
		}
	}

	public void SharkSelPrev()
	{
		GameObject sharks = GameObject.Find ("Sharks");
		
		if (sharks.transform.localPosition.x == -108) 
		{
			iTween.MoveTo (sharks, iTween.Hash ("x", -72, "z", -105, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
			
			if (TotalUnlockedSharks >= 3) 
			{
				PlayButton.SetActive (true);
				PlayerPrefs.SetInt ("SelectedShark", 3);
			}
			else 
			{
				PlayButton.SetActive (false);
			}
			
		}
		else if (sharks.transform.localPosition.x == -72) 
		{
			iTween.MoveTo (sharks, iTween.Hash ("x", -36, "z", -90, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));

			if (TotalUnlockedSharks >= 2) 
			{
				PlayButton.SetActive (true);
				PlayerPrefs.SetInt ("SelectedShark", 2);
			}
			else 
			{
				PlayButton.SetActive (false);
			}
			
		}
		else if (sharks.transform.localPosition.x == -36) 
		{
			// There is no unlock check here, so shark 1 is treated as always playable.
			iTween.MoveTo (sharks, iTween.Hash ("x", 0, "z", -75, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
			PlayButton.SetActive (true);
			PlayerPrefs.SetInt ("SelectedShark", 1);
		}
	}

	public void SharkSelPlay()
	{
		// Sets the static target scene name before switching to the Loading scene.
		Loading.Levelname = "RobotSelection";
		SceneManager.LoadScene("Loading");
		
	}

	public void StoreBtn()
	{
		SceneManager.LoadScene("Store");
	}


}
