/*
 * Drives the boot, menu, selection, store and sound screens through scripted runs, then checks the
 * resulting scene, saved preferences, object positions and counted messages. Each test starts a
 * scene with Start or Host.Load, advances time with "wait" steps and presses buttons with "call
 * Buttons X" before asserting. Several tests set PlayerPrefs before a scene opens, because the
 * screens read unlock counts and purchase flags when they load. The store test raises the billing
 * manager's private success events by reflection to check which preferences each product id
 * unlocks.
 */
using System.Collections.Generic;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void BootInitialisesAdsAndOpensTheMenu() {
		Host.Load("Boot");
		// At 0.4 s the boot scene is still showing, and the next 0.2 s step must carry it into
		// Menu, so the switch falls between the two.
		Run("wait 0.4");
		Assert.Equal("Boot", Scene);
		Run("wait 0.2");
		Assert.Equal("Menu", Scene);
		Assert.Equal(1, Pref("isFirstTimeLaunch"));
		Assert.True(Find("GameConfigs"));
		Assert.True(Advertisement.isInitialized);
		Assert.Equal(1, Count("StartApp: init"));
		// Loading Boot a second time must not start the ads again: the initialise message stays at
		// one.
		Host.Load("Boot");
		Run("wait 0.1");
		Assert.Equal(1, Count("Unity Ads: Initialize"));
	}

	[Fact]
	public void MenuButtonsSlideInAndTheFirstAdAskOnlyCounts() {
		Start();
		Assert.NotEqual(0f, Find("PlayBtn").transform.localPosition.x);
		// The buttons begin away from their resting spots and reach them within 1.5 s, while
		// PlayBtn's scale is still not 1 at that point.
		Run("wait 1.5");
		Assert.Equal(new Vector3(0f, -50f, 0f), Find("PlayBtn").transform.localPosition);
		Assert.Equal(new Vector3(-300f, -250f, 0f), Find("StoreBtn").transform.localPosition);
		Assert.Equal(new Vector3(300f, -250f, 0f), Find("MoreBtn").transform.localPosition);
		Assert.NotEqual(1f, Find("PlayBtn").transform.localScale.x);
		// The first-time flag ends at 2 and no show message appears, so the first ad request on
		// the menu only advances the counter.
		Assert.Equal(2, Pref("isFirstTime"));
		Assert.Equal(0, Count("StartApp: showAd") + Count("Unity Ads: Show"));
	}

	[Fact]
	public void AdsAlternateAndNoneShowOnceNoAdsIsBought() {
		PlayerPrefs.SetInt("NoAdsBuy", 1);
		Host.Load("Boot");
		Run("wait 0.1");
		Assert.Equal(0, Count("StartApp: loadAd"));
		// With NoAdsBuy set at boot, no ad load is expected.
		Run("wait 0.9");
		PlayerPrefs.SetInt("NoAdsBuy", 0);
		GameConfigs ads = GameConfigs.mee;
		ads.ShowAd();
		Assert.Equal(0, Count("StartApp: showAd") + Count("Unity Ads: Show"));
		// Traced: the first call shows nothing, the second and third show one ad from each
		// network, the fourth (with NoAdsBuy set again) adds no StartApp show, and the fifth
		// brings Unity Ads to two.
		ads.ShowAd();
		ads.ShowAd();
		Assert.Equal(1, Count("StartApp: showAd"));
		Assert.Equal(1, Count("Unity Ads: Show"));
		PlayerPrefs.SetInt("NoAdsBuy", 1);
		ads.ShowAd();
		Assert.Equal(1, Count("StartApp: showAd"));
		PlayerPrefs.SetInt("NoAdsBuy", 0);
		ads.ShowAd();
		Assert.Equal(2, Count("Unity Ads: Show"));
	}

	[Fact]
	public void MenuButtonsOpenTheirScreens() {
		Start();
		Run("call Buttons MenuPlay", "wait 0.1");
		Assert.Equal("ThemeSelection", Scene);
		Run("call Buttons Home", "wait 0.1");
		Assert.Equal("Menu", Scene);
		// No wait follows the Store press, so that switch is expected within the same step, unlike
		// Play and Home.
		Run("call Buttons Store");
		Assert.Equal("Store", Scene);
		Run("call Buttons Home", "wait 0.1", "call Buttons More");
		// More is expected to open the publisher's store page exactly once.
		Assert.Equal(1, Count("open URL https://play.google.com/store/apps/developer?id=Example+Publisher"));
	}

	[Fact]
	public void LoadingWithNoSceneNameGoesToTheMenu() {
		Start("Loading");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void ThemeSelectionFirstRunOpensTheBeachOnly() {
		Start("ThemeSelection");
		// A first run saves one unlocked level, so the second theme and the underwater theme both
		// show their locks.
		Assert.Equal(1, Pref("TotalLevelsUnlocked"));
		Assert.True(Shown("ThemeLock2") && Shown("UnderwaterLock"));
		// The home and store buttons are still moving at 0.8 s and rest at y 300 by 1.2 s.
		Run("wait 0.8");
		Assert.NotEqual(300f, Find("HomeBtn").transform.position.y);
		Run("wait 0.4");
		Assert.Equal(300f, Find("StoreBtn").transform.position.y);
		Assert.Equal(300f, Find("HomeBtn").transform.position.y);
		// The locked underwater theme leaves the scene unchanged, while the beach opens shark
		// selection.
		Run("call Buttons UnderwaterTheme", "wait 0.1");
		Assert.Equal("ThemeSelection", Scene);
		Run("call Buttons BeachTheme", "wait 0.1");
		Assert.Equal("SharkSelection", Scene);
	}

	[Fact]
	public void ThemeLocksOpenWithTheLevelsUnlocked() {
		PlayerPrefs.SetInt("TotalLevelsUnlocked", 3);
		Start("ThemeSelection");
		// Three unlocked levels hide locks 2 and 3 and the underwater lock but keep locks 4 and 5,
		// and the underwater theme then opens its own scene.
		Assert.False(Shown("ThemeLock2") || Shown("ThemeLock3") || Shown("UnderwaterLock"));
		Assert.True(Shown("ThemeLock4") && Shown("ThemeLock5"));
		Run("call Buttons UnderwaterTheme", "wait 0.1");
		Assert.Equal("UnderWaterScene", Scene);
	}

	[Fact]
	public void SharkCarouselSlidesOneStepAndALockedSharkHidesPlay() {
		Start("SharkSelection");
		Assert.Equal(1, Pref("TotalSharksUnlocked"));
		// The second Next comes while the first slide is still running and has no effect, so the
		// carousel ends one step over at x -36, with SelectedShark 1 past the single unlocked
		// shark, which hides PlayBtn.
		Run("call Buttons SharkSelNext", "wait 0.2", "call Buttons SharkSelNext", "wait 1");
		Assert.Equal(new Vector3(-36f, 0f, -90f), Find("Sharks").transform.localPosition);
		Assert.False(Shown("PlayBtn"));
		Assert.Equal(1, Pref("SelectedShark"));
		Run("call Buttons SharkSelPrev", "wait 1");
		Assert.Equal(0f, Find("Sharks").transform.localPosition.x);
		Assert.True(Shown("PlayBtn"));
		Run("call Buttons SharkSelPlay", "wait 0.1");
		Assert.Equal("RobotSelection", Scene);
	}

	[Fact]
	public void UnlockedSharksCanBeChosen() {
		PlayerPrefs.SetInt("TotalSharksUnlocked", 4);
		PlayerPrefs.SetInt("SelectedShark", 3);
		Start("SharkSelection");
		// Opening the scene resets SelectedShark to 1, whatever was saved.
		Assert.Equal(1, Pref("SelectedShark"));
		Assert.False(Shown("Lock2") || Shown("Lock3") || Shown("Lock4"));
		// Each full slide moves 36 units, so two give -72.
		Run("call Buttons SharkSelNext", "wait 1", "call Buttons SharkSelNext", "wait 1");
		Assert.Equal(-72f, Find("Sharks").transform.localPosition.x);
		Assert.Equal(3, Pref("SelectedShark"));
		Assert.True(Shown("PlayBtn"));
		Run("call Buttons StoreBtn");
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void RobotCarouselFollowsItsUnlocks() {
		Start("RobotSelection");
		Assert.Equal(1, Pref("TotalRobotsUnlocked"));
		// As with the sharks, a press during a slide is ignored, leaving one step at -40.
		Run("call Buttons RoboSelNext", "wait 0.2", "call Buttons RoboSelNext", "wait 1");
		Assert.Equal(-40f, Find("Robots").transform.localPosition.x);
		Assert.False(Shown("PlayBtn"));
		Assert.Equal(1, Pref("SelectedRobot"));
		PlayerPrefs.SetInt("TotalRobotsUnlocked", 4);
		// After the unlock count rises to four and the scene reloads, three full steps reach x
		// -125 and robot 4, with its lock hidden.
		Host.Load("RobotSelection");
		Run("call Buttons RoboSelNext", "wait 1", "call Buttons RoboSelNext", "wait 1", "call Buttons RoboSelNext", "wait 1");
		Assert.Equal(-125f, Find("Robots").transform.localPosition.x);
		Assert.Equal(4, Pref("SelectedRobot"));
		Assert.False(Shown("Lock4"));
		Run("call Buttons RoboSelPlay", "wait 0.1");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void LevelsOpenOnlyWhenUnlocked() {
		Start("LevelSelection");
		// Level 2 is locked on a fresh run, so pressing it keeps the scene.
		Run("call Buttons Level2", "wait 0.1");
		Assert.Equal("LevelSelection", Scene);
		Run("call Buttons LvlSelNext", "wait 0.2", "call Buttons LvlSelNext", "wait 1", "call Buttons LvlSelNext", "wait 1");
		Assert.Equal(-400f, Find("Levels").transform.localPosition.x);
		Run("call Buttons LvlSelPrev");
		Assert.Equal(2, Count("xval=-400"));
		// Raising the unlock count while the scene is open is enough for Level3 to open, and the
		// choice is saved under both CurrentLevel and Level.
		PlayerPrefs.SetInt("TotalLevelsUnlocked", 3);
		Run("call Buttons Level3", "wait 0.1");
		Assert.Equal("Level3", Scene);
		Assert.Equal(3, Pref("CurrentLevel"));
		Assert.Equal(3, Pref("Level"));
	}

	[Fact]
	public void StorePurchaseFailsUnpaidAndUnlocksNothing() {
		Start("Store");
		// Opening the store is expected to start billing and query the inventory once each.
		Assert.Equal(1, Count("billing: init"));
		Assert.Equal(1, Count("billing: query inventory"));
		Run("wait 1.2");
		Assert.Equal(300f, Find("HomeBtn").transform.position.y);
		Assert.Equal(300f, Find("RestoreBtn").transform.position.y);
		// A failed purchase sets none of the unlock or no-ads keys, but it brings at least one
		// more inventory query.
		Run("call Buttons UnlockAll");
		Assert.Equal(1, Count("purchase of com.robot.shark.attack.unlockall failed"));
		Assert.True(Count("billing: query inventory") >= 2);
		Assert.False(PlayerPrefs.HasKey("TotalLevelsUnlocked") || PlayerPrefs.HasKey("NoAdsBuy"));
		Run("call Buttons Restore");
		Assert.Equal(1, Count("Restore here"));
	}

	[Fact]
	public void EachOwnedProductRestoresItsUnlocks() {
		Start("Store");
		// Each product id suffix maps to the expected values of NoAdsBuy, TotalLevelsUnlocked,
		// TotalSharksUnlocked and TotalRobotsUnlocked, in the order of keys.
		var products = new Dictionary<string, int[]> {
			{ "noads", new[] { 1, 0, 0, 0 } },
			{ "unlocklevels", new[] { 0, 5, 0, 0 } },
			{ "unlocksharks", new[] { 0, 0, 4, 0 } },
			{ "unlockrobots", new[] { 0, 0, 0, 4 } },
			{ "unlocksharksrobots", new[] { 0, 0, 4, 4 } },
			{ "unlockall", new[] { 0, 5, 4, 4 } },
		};
		string[] keys = { "NoAdsBuy", "TotalLevelsUnlocked", "TotalSharksUnlocked", "TotalRobotsUnlocked" };
		// The single-purchase event and the inventory event must apply the same unlocks, so every
		// product runs through both.
		foreach (string succeeded in new[] { "purchaseSucceededEvent", "queryInventorySucceededEvent" }) {
			foreach (var product in products) {
				foreach (string key in keys) {
					// Zeroing all four keys first makes each row check only what its own product
					// sets.
					PlayerPrefs.SetInt(key, 0);
				}
				// The billing stand-in never pays: only this test raises a paid answer.
				GooglePurchase paid = new GooglePurchase { productId = "com.robot.shark.attack." + product.Key };
				// The events are private static delegate fields on GoogleIABManager, read by
				// reflection and invoked with the arguments each one takes: a purchase, or a list
				// of purchases plus an empty list of SKU details.
				var handlers = (System.Delegate)typeof(GoogleIABManager).GetField(succeeded, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				handlers.DynamicInvoke(succeeded == "purchaseSucceededEvent" ? new object[] { paid } : new object[] { new List<GooglePurchase> { paid }, new List<GoogleSkuInfo>() });
				Assert.Equal(product.Value, System.Array.ConvertAll(keys, Pref));
			}
		}
	}

	[Fact]
	public void SoundButtonTogglesAndTheChoiceHolds() {
		Start();
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		// The click at 1180, 750 lands on the sound button: it mutes the listener, saves Off and
		// swaps the texture.
		Run("click 1180 750");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal("SoundOff", Find("SoundBtn").GetComponent<GUITexture>().texture.name);
		// Going to the store and back reloads the menu, which must apply the saved Off state
		// again.
		Run("call Buttons Store", "call Buttons Home", "wait 0.1");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("SoundOff", Find("SoundBtn").GetComponent<GUITexture>().texture.name);
		Run("click 1180 750");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void EscapeInTheMenuQuitsTheGame() {
		Start();
		Assert.Equal(2, Count("StartApp: loadAd"));
		// Escape passes the back press to StartApp and quits the game.
		Run("key Escape");
		Assert.Equal(1, Count("StartApp: onBackPressed"));
		Assert.True(Host.Quit);
	}
}
