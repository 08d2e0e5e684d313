using UnityEngine;

/// <summary>
/// This plugin acts as the StartApp back button plugin, which triggers an ad when the user exits the app.
/// This scripts requires that the StartApp Unity plugin is also used.
/// For a more complete tutorial, go to our wiki here http://www.startapp.com/sdk-unity-plugin/
/// </summary>
public class StartAppBackPlugin : MonoBehaviour
{
	/// <summary>
	/// Load the ad early so it is ready when Back is pressed.
	/// </summary>
	void Start () 
	{
		// Load an ad so it will be shown when the user attempts to exit the app
		StartApp.StartAppWrapper.loadAd();
	}
	
	void Update () 
	{
		//Check if Back was pressed
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			// Handle the backButton event in StartApp before exiting the app
			if(!StartApp.StartAppWrapper.onBackPressed(this.gameObject.name)) 
			{
				// Quit directly only when StartApp did not handle the Back press.
				exit();
			}
		}
	}
	
	// Call this private function when the user wants to exit the app
	private void exit() 
	{
		Application.Quit();
	}
}
