/*
 * Runs the in-level shark/robot controls. Awake turns the saved SelectedShark and SelectedRobot
 * numbers into references to the matching inspector objects. Start, SwitchBtn and ShootBtnAction
 * depend on those references, so Awake has to run first. The player starts as the shark, and
 * SwitchBtn swaps between the two bodies. The shoot button is shown, and firing works, for every
 * shark except number 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CanvasButtonActions : MonoBehaviour {

	GameObject Robot;
	public GameObject Robot1, Robot2, Robot3, Robot4;

	public GameObject Shark1, Shark2, Shark3, Shark4, Shark5;

	public GameObject SharkCamera;
	public GameObject ShootButton;

	Transform BulletSpawnPoint;

	public GameObject BulletPrefab;

	GameObject Shark;


	void Awake()
	{
		//SharkSelected
		if (PlayerPrefs.GetInt ("SelectedShark") == 1) {
			Shark = Shark1;
		} else if (PlayerPrefs.GetInt ("SelectedShark") == 2) {
			Shark = Shark2;
		} else if (PlayerPrefs.GetInt ("SelectedShark") == 3) {
			Shark = Shark3;
		} else if (PlayerPrefs.GetInt ("SelectedShark") == 4) {
			Shark = Shark4;
		} else if (PlayerPrefs.GetInt ("SelectedShark") == 5) {
			Shark = Shark5;
		} else {
			// Any value other than 1 to 4 falls back to Shark5. That includes a missing key, which
			// reads as 0.
			Shark = Shark5;
		}

		//RobotSelected
		if (PlayerPrefs.GetInt ("SelectedRobot") == 1) {
			Robot = Robot1;
		} else if (PlayerPrefs.GetInt ("SelectedRobot") == 2) {
			Robot = Robot2;
		} else if (PlayerPrefs.GetInt ("SelectedRobot") == 3) {
			Robot = Robot3;
		} else if (PlayerPrefs.GetInt ("SelectedRobot") == 4) {
			Robot = Robot4;
		} else {
			// Any value other than 2 to 4, or a missing key, gives Robot1.
			Robot = Robot1;
		}
	}


	// Use this for initialization
	void Start () {

		// The level starts in shark form. The robot stays hidden until SwitchBtn is pressed.
		Robot.SetActive (false);

		if (PlayerPrefs.GetInt ("SelectedShark") == 1) {
			ShootButton.SetActive (false);
		} else {
			ShootButton.SetActive (true);
		}


	}


	public void SwitchBtn()
	{
		
		//If Shark is Active, Switch to Robot
		if (Shark.activeInHierarchy) {

			// The robot appears 1.8 units above the shark with the same facing. The shark camera
			// is turned off while the robot is active.
			Robot.transform.position = Shark.transform.position + new Vector3 (0f, 1.8f, 0f);
			Robot.transform.rotation = Shark.transform.rotation;
			Robot.SetActive (true);
			Shark.SetActive (false);

			SharkCamera.SetActive (false);
		}
		//If Robot is Active, Switch to Shark
		else {
			// The shark is placed 1.8 units above the robot. SharkCamera is moved to the robot's
			// pose before it is re-enabled, so the camera picks up where the robot stood.
			Shark.transform.position = Robot.transform.position + new Vector3 (0f, 1.8f, 0f);
			Shark.transform.rotation = Robot.transform.rotation;
			Shark.SetActive (true);
			Robot.SetActive (false);

			SharkCamera.transform.position = Robot.transform.position;
			SharkCamera.transform.rotation = Robot.transform.rotation;
			SharkCamera.SetActive (true);
		}
	}




	public void ShootBtnAction()
	{

		if (PlayerPrefs.GetInt ("SelectedShark") != 1) {//IF a normal shark is selected, then do not display shoot button
			// The spawn point is looked up by name on every shot. An active object named
			// "BulletSpawn" must exist in the scene.
			BulletSpawnPoint = GameObject.Find ("BulletSpawn").transform;

			GameObject BulletObj = (GameObject)Instantiate (BulletPrefab, BulletSpawnPoint.position, BulletSpawnPoint.rotation);

			// The bullet moves at 100 units/s along the spawn point's forward direction. It is
			// destroyed after 2 s, so it covers at most about 200 units.
			BulletObj.GetComponent<Rigidbody> ().velocity = BulletObj.transform.forward * 100f;

			Destroy (BulletObj, 2f);

		}
	}




}
