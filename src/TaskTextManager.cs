/*
 * Shows the objective text for the static levelnoForTask. That value must be set before this
 * object starts, because the text is written only once, in Start.
 */
using UnityEngine;

public class TaskTextManager : MonoBehaviour {

		public static int levelnoForTask;
	// Use this for initialization
	void Start () {
	
	 // This is integer division: a screen 1280 pixels wide gives size 42.
	 transform.GetComponent<GUIText>().fontSize = Screen.width / 30;
		// The text is cleared first, so a level number with no case, such as 0 or 12, shows
		// nothing.
		transform.GetComponent<GUIText>().text = string.Empty;
		ShowTask(levelnoForTask);
		
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
	
	void ShowTask (int levelno) {
 
		// Levels 1 to 10 each set a ring count and a time limit, and level 11 stays empty. Each
		// case replaces the whole text.
		switch(levelno)
		{
		
		case 1:
			transform.GetComponent<GUIText>().text = "Task : \n Collect 4 RINGS . \n Time Limit : 1 Min 40";
			
			break;
		case 2:
		
			transform.GetComponent<GUIText>().text = "Task : \n Collect 4 RINGS . \n Time Limit : 1 Min 40";	
			break;
		case 3:
			transform.GetComponent<GUIText>().text = "Task : \n Collect 5 RINGS . \n Time Limit : 2 Min";
			
			
			break;
		case 4:
			transform.GetComponent<GUIText>().text = "Task : \n Collect 5 RINGS . \n Time Limit : 2 Min 10 Sec";
			
			
			break;
		case 5:
			transform.GetComponent<GUIText>().text = "Task : \n Collect 7 RINGS \n Time Limit : 3 Min";
			
			
			break;
		case 6:
			transform.GetComponent<GUIText>().text = "Task : \n Collect 7 RINGS . \n Time Limit : 3 Min";
			
			
			break;
		case 7:
			transform.GetComponent<GUIText>().text = "Task : \n Collect 8 RINGS . \n Time Limit : 3 Min";
			
			
			break;
			
			case 8:
			transform.GetComponent<GUIText>().text = "Task : \n Collect 7 RINGS . \n Time Limit : 3 Min";
			
			
			break;
			
			case 9:
			transform.GetComponent<GUIText>().text = "Task : \n Collect 9 RINGS . \n Time Limit : 3 Min";
			
			
			break;
		
		case 10:
		transform.GetComponent<GUIText>().text = "Task : \n Collect 9 RINGS . \n Time Limit : 2 Min";
			
		break;
		
		
		case 11:
		transform.GetComponent<GUIText>().text = string.Empty;
			break;
		}
	}
}
