/*
 * Works as a sound toggle button that keeps its state in the PlayerPrefs string Sound. It sets
 * that string to On on the first run, applies it to the AudioListener volume and the button
 * texture in Start, and flips it when the button is clicked.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {

 public Texture onTexture,OffTexture;
	
	// Use this for initialization
	void Start () {
 		
		FirstTimeSoundOn();
		CheckSound();
	}
	
	// Update is called once per frame
	void Update () {
	
		
			
		if(transform.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
		{
             if(Input.GetMouseButtonDown(0))
			 {
		    SwitchSound();
			 }
		}
	}
	void  FirstTimeSoundOn ()
	{

 		// OneTimeSoundCheck stays 1 afterwards, so a later Off choice is not overwritten.
 		if(PlayerPrefs.GetInt("OneTimeSoundCheck")==0)
		{
	   	Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound","On");
		PlayerPrefs.SetInt("OneTimeSoundCheck",1);
		 AudioListener.volume = 1;
		}
	 	
	}
	
	void CheckSound()
	{
	 	// Any stored value other than exactly On counts as off.
	 	if(PlayerPrefs.GetString("Sound") != "On")
		{
			AudioListener.volume = 0f;
		transform.GetComponent<GUITexture>().texture = OffTexture;
		}
		else{
			AudioListener.volume = 1;
			transform.GetComponent<GUITexture>().texture = onTexture;
		}
	}
	
	void SwitchSound()
	{
		if(PlayerPrefs.GetString("Sound") != "On")
		{
	    transform.GetComponent<GUITexture>().texture = onTexture;
 		Debug.Log("On");
		PlayerPrefs.SetString("Sound","On");
		AudioListener.volume = 1;
		}
		else{
			AudioListener.volume = 0f;
		transform.GetComponent<GUITexture>().texture = OffTexture;
		PlayerPrefs.SetString("Sound","Off");
		Debug.Log("Off");
		}
	}
}
