/*
 * Acts as a third-person follow camera for the object named CamLookAt, which Start finds. Each
 * LateUpdate eases the camera's yaw toward the target's yaw and its height toward the target's
 * height plus height. It then places the camera distance units behind the target along the eased
 * yaw and turns it to face the target.
 */
using UnityEngine;
 
[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmooothCamera : MonoBehaviour {
	GameObject PlayerCroc; 
 	public Transform PlayerPos;
	string selectedCroc;
	
	public GameObject croc1;
	public GameObject croc2;
	public GameObject croc3;
	public GameObject croc4;
	public GameObject croc5;
	 
	public Transform target;
	public Transform target2;
	
	 public float distance = 10.0f;
	 public float height = 5.0f;
	 public float heightDamping = 2.0f;
	 public float rotationDamping = 3.0f;
	 

	void Start () {
	
		selectedCroc = SelectMe.SelectedCroc;

		target = GameObject.Find("CamLookAt").transform;
		target2 = GameObject.Find("NewCamPos").transform;
	
	}
	
	 void LateUpdate () {
	 	
	if(!target) return;
	 
	 var wantedRotationAngle = target.eulerAngles.y;
	 var wantedHeight = target.position.y + height;
	 
	 var currentRotationAngle = transform.eulerAngles.y;
	 var currentHeight = transform.position.y;
	 	 
	 // With rotationDamping 3 at 60 fps the factor is 0.05, which closes 5% of the angle gap per
	 // frame along the shorter way round.
	 currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

	 currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

	 var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	 
	 
	 transform.position = target.position;
	 transform.position -= currentRotation * Vector3.forward * distance;
	  transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

	 transform.LookAt (target);
}
	
 
}
