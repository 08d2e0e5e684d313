/*
 * Checks the croc selection screen, the pop-up flag around a level's fail page, the id factory,
 * the generic singleton, and loading a texture from an address. Music and Waves are empty
 * SA_Singleton subclasses, which give the singleton test two separate types: one placed by hand,
 * and one the singleton must create itself.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class OtherTests : GameTest {

	public class Music : SA_Singleton<Music> {
	}

	public class Waves : SA_Singleton<Waves> {
	}

	[Fact]
	public void CrocSelectionBuysWithTheScoreOrSendsToTheStore() {
		PlayerPrefs.SetInt("TotalScore", 1500);
		Host.Load("SelectMe");
		Run("wait 0.1");
		Assert.Equal("$1500", Text("MoneyAvail"));
		// With a score of 1500, the croc reached by this click costs 1200, so buying it leaves 300
		// and saves its status.
		Run("click 1170 420");
		Assert.Equal("Cost :$1200", Text("PriceLabel"));
		Assert.True(Shown("BuyBtn") && Find("Lock").GetComponent<GUITexture>().enabled);
		Run("click 650 60");
		Assert.Equal(300, Pref("TotalScore"));
		Assert.Equal(1, Pref("CrocUStatus2"));
		Assert.False(Shown("BuyBtn"));
		// With 300 left, the repeated clicks are expected to end in the Store scene.
		Run("click 1170 420", "click 650 60", "wait 0.1");
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void ClickingTheCrocSelectsAnUnlockedOneOrOpensTheStore() {
		Host.Load("SelectMe");
		// Clicking the croc picks Croc1 and returns to the menu; after moving to the locked croc,
		// the same click opens the store instead.
		Run("click 600 400", "wait 0.1");
		Assert.Equal("Croc1", SelectMe.SelectedCroc);
		Assert.Equal("Menu", Scene);
		Host.Load("SelectMe");
		Run("click 1170 420", "click 600 400", "wait 0.1");
		Assert.Equal("Store", Scene);
		Host.Load("SelectMe");
		Run("click 60 700", "wait 0.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void PopUpFlagFollowsTheFailPage() {
		Host.Load("Level1");
		// popUpEnabled is true on load, the first frame clears it, and YesQuitLevel sets it again.
		Assert.True(StaticVariables.popUpEnabled);
		Host.Frame();
		Assert.False(StaticVariables.popUpEnabled);
		Run("call GameManager YesQuitLevel");
		Assert.True(StaticVariables.popUpEnabled);
	}

	[Fact]
	public void IdsCountUpAndRandomStringsAreEightSymbols() {
		// Three ids in a row leave the counter at 3 under SA_IdFactory_Key.
		Run("id", "id", "id");
		Assert.Equal(1, Count("id 3,"));
		Assert.Equal(3, Pref("SA_IdFactory_Key"));
		Assert.Matches("^[A-Z0-9]{8}$", SA_IdFactory.RandomString);
	}

	[Fact]
	public void SingletonFindsOrMakesItsInstance() {
		Music placed = new GameObject("Music").AddComponent<Music>();
		Assert.Same(placed, Music.Instance);
		Assert.True(Music.HasInstance);
		UnityEngine.Object.Destroy(placed.gameObject);
		// Destroy takes effect only after a frame, so IsDestroyed is checked after one.
		Host.Frame();
		Assert.True(Music.IsDestroyed);
		Assert.False(Waves.HasInstance);
		// Waves has no object in the scene, so Instance must create one named after the type.
		Assert.Equal("Waves", Waves.Instance.gameObject.name);
		Assert.True(Waves.HasInstance);
	}

	[Fact]
	public void TextureLoadsFromAnAddressAndABadOneGivesNull() {
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
		File.WriteAllBytes(file, new byte[] { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 0, 0, 0, 0, 32 });
		// The written bytes are expected to load as a 256 by 32 texture, and the missing file to
		// log a failure.
		Run("texture " + new Uri(file).AbsoluteUri, "texture file:///no/such/file.png");
		File.Delete(file);
		Assert.Equal(1, Count("texture 256 x 32"));
		Assert.Equal(1, Count("texture failed to load"));
	}
}
