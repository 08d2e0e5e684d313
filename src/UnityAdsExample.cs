using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
	[SerializeField]private bool testMode;
	[SerializeField]private string androidGameId = "YOUR_ANDROID_GAME_ID";
	[SerializeField]private string iosGameId = "YOUR_IOS_GAME_ID";

	void Start()
	{
		string gameId = null;
#if UNITY_IOS
		gameId = this.iosGameId;
#else
		gameId = this.androidGameId;
#endif
		
		// Initialize only once and only where ads are supported, so reloading this scene does not
		// initialize again.
		if (Advertisement.isSupported && !Advertisement.isInitialized) 
		{
			Advertisement.Initialize (gameId, this.testMode);
		}
	}
}
