// Stand-ins for the StartApp and Unity Ads SDKs (not available here; ad services are not rebuilt):
// each call is logged. StartApp's back-press handler shows no exit ad, so the game's own exit runs.
using UnityEngine;

namespace StartApp {

	public static class StartAppWrapper {
		public static void init() {
			Debug.Log("StartApp: init");
		}

		public static void loadAd() {
			Debug.Log("StartApp: loadAd");
		}

		public static void showAd() {
			Debug.Log("StartApp: showAd");
		}

		public static bool onBackPressed(string gameObjectName) {
			Debug.Log("StartApp: onBackPressed");
			return false;
		}
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool isSupported {
			get { return true; }
		}

		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId, bool testMode) {
			Debug.Log("Unity Ads: Initialize");
			isInitialized = true;
		}

		public static void Show() {
			Debug.Log("Unity Ads: Show");
		}
	}
}
