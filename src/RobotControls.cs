using UnityEngine;

public class RobotControls : MonoBehaviour {

	private Vector3 MoveDir;

	float MoveSpeed = 8f;

	float RotateSpeed = 40f;
	

	bool isMovingForward = true;

	/// <summary>
	/// The starting tilt, in Euler angles.
	/// </summary>
	float Rotx, Rotz;


	// Use this for initialization
	void Start () {
		// CheckRotation reschedules itself, so it keeps running every 0.5 s.
		Invoke ("CheckRotation", 0.5f);

		Rotx = transform.eulerAngles.x;
		Rotz = transform.eulerAngles.z;
	}
	



	// Update is called once per frame
	void Update () {

		// World-space direction scaled by the vertical axis, e.g. 8 units at full stick.
		MoveDir = CrossPlatformInput.GetAxis ("Vertical") * transform.TransformDirection (Vector3.forward) * MoveSpeed;

		//W or Up Key to MoveForward
		if (Input.GetKey (KeyCode.UpArrow) || CrossPlatformInput.GetAxis("Vertical") > 0.1f) {
			// Blocked for 0.5 s after hitting an "Objects" collider; backward stays allowed.
			if (isMovingForward)
			MoveForward ();
		} 
		//S or Down Key to Move Backwards
		if (Input.GetKey (KeyCode.DownArrow) || CrossPlatformInput.GetAxis("Vertical") < -0.1f) {
			MoveBackward();
		} 
		//A or Left Arrow Key to Move Left
		if (Input.GetKey (KeyCode.LeftArrow) || CrossPlatformInput.GetAxis("Horizontal") < -0.2f) {
			MoveLeft();

		} 
		//D or Right Arrow Key to Move Right
		if (Input.GetKey (KeyCode.RightArrow) || CrossPlatformInput.GetAxis("Horizontal") > 0.2f) {
			MoveRight();
		}

		// Idle only when both axes are exactly zero.
		if(CrossPlatformInput.GetAxis("Horizontal") == 0 && CrossPlatformInput.GetAxis("Vertical") == 0) {
			RoboIdle();
		}

	}



	void MoveForward()
	{
		// Scaled again by MoveSpeed / 5: 1.6 × 8 = 12.8 units/s at full axis.
		transform.Translate (MoveSpeed / 5f * MoveDir * Time.deltaTime, Space.World);
		GetComponent<Animator> ().Play ("Walk");
	}




	void MoveBackward()
	{
		transform.Translate (MoveSpeed / 5f * MoveDir * Time.deltaTime, Space.World);
		
		GetComponent<Animator> ().Play ("Walk");
	}
	





	void MoveLeft()
	{
		// 40 degrees per second.
		transform.Rotate(new Vector3 (0f, -RotateSpeed * Time.deltaTime,0f));
	}

	void MoveRight()
	{
		transform.Rotate(new Vector3 (0f, RotateSpeed * Time.deltaTime,0f));
	}



	

	void RoboIdle()
	{
		GetComponent<Animator> ().Play ("Idle");
	}





	void OnCollisionEnter(Collision Col)
	{
		if (Col.collider.tag == "Objects") {
			isMovingForward = false;

			RoboIdle();//sets the robot to be idle when it hits an Object

			// Steps back four frames' worth of movement, 6.4 × deltaTime units.
			transform.Translate (MoveSpeed / 5f * Vector3.back * Time.deltaTime * 4f);

			Invoke("ChangeForward",0.5f);

		}
	}

	void ChangeForward()
	{
		isMovingForward = true;
	}







	void CheckRotation()
	{
		if (Mathf.DeltaAngle(Rotx,transform.eulerAngles.x) <= -5f || Mathf.DeltaAngle(Rotx,transform.eulerAngles.x) >= 5f) {
			transform.rotation = Quaternion.Euler(Rotx,transform.eulerAngles.y,transform.eulerAngles.z);
		}

		if (Mathf.DeltaAngle(Rotz,transform.eulerAngles.z) <= -5f || Mathf.DeltaAngle(Rotz,transform.eulerAngles.z) >= 5f) {
			transform.rotation = Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,Rotz);
		}

		Invoke ("CheckRotation", 0.5f);
	}


}
