using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchRobo : MonoBehaviour 
{
	public GameObject RoboAnim, RoboStill, RoboCam, Player, MainCam;
	public GameObject SwitchPopup, ShootBtn, PlayPopup, StartPopup, EnemyRobo1, EnemyRobo2;
	public ParticleSystem ShootEffect;
	
	/// <summary>
	/// Enemies hide at 1.5 s and the start popup appears at 2.5 s.
	/// </summary>
	void Start () 
	{
		//1) Stop the shoot effect
		ShootEffect.Stop ();
		//2) Call Enemy Robo hide method
		Invoke ("EnemyRoboHide", 1.5f);
		//3) Call the start popup
		Invoke ("StartpopupCall", 2.5f);
	}

	void EnemyRoboHide ()
	{
		EnemyRobo1.SetActive(false);
		EnemyRobo2.SetActive(false);
	}
	void StartpopupCall ()
	{
		StartPopup.SetActive (true);

	}



	public void ShootBtnAction ()
	{
		//1) Start the effect 
		StartPopup.SetActive (false);
		ShootEffect.Play ();
		//2) Call the switch method in 2 seconds
		Invoke ("SwitchMethodCall", 2f);
	}

	void SwitchMethodCall ()
	{
		//1) Show the switch robo button
		SwitchPopup.SetActive (true);
	}

	/// <summary>
	/// After this press, the robot moves at 0.4 s, becomes the shark at 1.2 s, the camera switches
	/// at 1.95 s and the play popup shows at 2.95 s.
	/// </summary>
	public void SwitchRoboBtnAction ()
	{
		//1) Stop the shootEffect.
		ShootEffect.Stop ();
		//2) Hide the robo still and show robo anim
		RoboStill.SetActive (false);
		RoboAnim.SetActive (true);
		//3) Hide the Switch popup
		SwitchPopup.SetActive (false);
		//4) Call the Change position method in 0.4f
		Invoke ("MoveRobo", 0.4f);
		//5) Call the Switch into Shark in 1.2f
		Invoke ("SwitchRoboToShark", 1.2f);
	}

	/// <summary>
	/// A time of 0 makes this an instant jump of 2 up and 7 forward.
	/// </summary>
	void MoveRobo()
	{
		//1) Move the robo
		iTween.MoveBy(RoboAnim, iTween.Hash("y",2, "z", 7, "time", 0f));
	}

	void SwitchRoboToShark ()
	{
		// Change the robo to shark animation here
		//1) Hide the robo
		RoboAnim.SetActive (false);
		//2) Show the shark
		Player.SetActive (true);
		//4) Call the main cam in 0.75f
		Invoke ("CamSwitch", 0.75f);
	}

	/// <summary>
	/// The main camera is enabled before the robo camera is disabled, so a camera is always active.
	/// </summary>
	void CamSwitch ()
	{
		//1) Show the main cam.
		MainCam.SetActive (true);
		//2) Hide the Robo Cam
		RoboCam.SetActive (false);
		//3) Call the play popup
		Invoke ("ShowPlayPopup", 1f);
	}

	void ShowPlayPopup ()
	{
		PlayPopup.SetActive (true);
	}

	public void PlayGameBtnAction ()
	{
		//1) Hide the popup
		PlayPopup.SetActive (false);
		//2) Load the scene
		Loading.Levelname = "Level1";
		TaskTextManager.levelnoForTask = 1;
		Application.LoadLevel ("Loading");
	}


}
