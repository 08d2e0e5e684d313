// The host's scenes, in place of the game's Unity scene files (not written here): each builds the
// objects that Unity would load, wired by their public fields, with the names and tags that the
// scripts look for. Art and sounds are blank placeholders.
using UnityEngine;

/// <summary>
/// Each builder runs while the engine's loading flag is set, so AddComponent and SetActive call no
/// Awake or OnEnable during the build. Those run only after the builder returns, when Load
/// refreshes each root object. That is why public fields can be wired after AddComponent, and
/// scripts find them set in Awake; Start follows on the first frame.
/// </summary>
public static class Scenes {

	public static void Register() {
		Host.Scene("Boot", Boot);
		Host.Scene("Menu", Menu);
		Host.Scene("Loading", () => Add<Loading>("Loading"));
		Host.Scene("ThemeSelection", ThemeSelection);
		Host.Scene("UnderWaterScene", () => Obj("UnderWater"));
		Host.Scene("SharkSelection", SharkSelection);
		Host.Scene("RobotSelection", RobotSelection);
		Host.Scene("LevelSelection", LevelSelection);
		Host.Scene("Store", Store);
		for (int i = 1; i <= 5; i++) {
			// The lambda ignores i, so Level1 to Level5 all build the same scene.
			Host.Scene("Level" + i, () => Level(false));
		}
		Host.Scene("IntroScene", () => Level(true));
		Host.Scene("LevelFail", () => Obj("LevelFail"));
		Host.Scene("SelectMe", CrocSelection);

		// Register runs outside any scene build, so this object is refreshed at once.
		// Host.Resource then takes it out of the object list, which keeps it out of Find and out
		// of every load's destroy pass, so it lasts the whole run.
		GameObject bullet = Obj("Bullet", tag: "Bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		Host.Resource("Bullet", bullet);
		// Each clip is registered under its own name, and scripts look it up by that same name.
		foreach (string sound in new[] { "SHARK JUMP", "HitBox", "SHARK BACK INTO WATER", "GuyScream", "GirlScream", "BLOOD SPLASH", "Gun" }) {
			Host.Resource(sound, new AudioClip(sound));
		}
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. Inactive
	/// objects stay findable only through the fields they are wired into, or through FindAny.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged", bool active = true) {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component {
		return Obj(name, parent).AddComponent<T>();
	}

	static Texture2D Blank(string name) {
		return new Texture2D(64, 64) { name = name };
	}

	// A GUI texture at a viewport position (0..1), 64 pixels square until a script sizes it.
	static GUITexture Gui(string name, float x, float y, GameObject parent = null) {
		GUITexture gui = Obj(name, parent, x, y).AddComponent<GUITexture>();
		// Each texture is blank but named after its object, so the show command prints which
		// texture a GUITexture holds.
		gui.texture = Blank(name);
		gui.pixelInset = new Rect(0f, 0f, 64f, 64f);
		return gui;
	}

	static void Boot() {
		Add<GameConfigs>("GameConfigs");
		Add<UnityAdsExample>("UnityAds");
	}

	static void Menu() {
		MenuBtnAnims anims = Add<MenuBtnAnims>("MenuAnims");
		anims.PlayBtn = Obj("PlayBtn", y: -50f);
		anims.PlayBtn.AddComponent<BtnAnimation>();
		anims.StoreBtn = Obj("StoreBtn", x: -300f, y: -250f);
		anims.MoreBtn = Obj("MoreBtn", x: 300f, y: -250f);
		Add<ButtonActions>("Buttons");
		Add<MenuHandler>("MenuHandler");
		SoundOnOff sound = Gui("SoundBtn", 0.9f, 0.9f).gameObject.AddComponent<SoundOnOff>();
		sound.onTexture = Blank("SoundOn");
		sound.OffTexture = Blank("SoundOff");
		Add<StartAppBackPlugin>("BackPlugin");
		Add<DummyMenuAd>("MenuAd");
		Add<HideGP>("HideGP");
	}

	static void ThemeSelection() {
		// One StoreBtn and one HomeBtn are shared by both lock scripts, so a change one script
		// makes to them is seen by the other.
		GameObject store = Obj("StoreBtn", x: 500f, y: 300f), home = Obj("HomeBtn", x: -500f, y: 300f);
		CheckThemeLock themes = Add<CheckThemeLock>("ThemeLocks");
		themes.ThemeLock2 = Obj("ThemeLock2");
		themes.ThemeLock3 = Obj("ThemeLock3");
		themes.ThemeLock4 = Obj("ThemeLock4");
		themes.ThemeLock5 = Obj("ThemeLock5");
		themes.StoreBtn = store;
		themes.HomeBtn = home;
		CheckUnderwaterLock underwater = Add<CheckUnderwaterLock>("UnderwaterLocks");
		underwater.UnderwaterLock = Obj("UnderwaterLock");
		underwater.StoreBtn = store;
		underwater.HomeBtn = home;
		Add<ButtonActions>("Buttons");
	}

	static void SharkSelection() {
		SharkSelButtonActions buttons = Add<SharkSelButtonActions>("Buttons");
		buttons.PlayButton = Obj("PlayBtn");
		buttons.Lock2 = Obj("Lock2");
		buttons.Lock3 = Obj("Lock3");
		buttons.Lock4 = Obj("Lock4");
		Obj("Sharks", z: -75f);
	}

	static void RobotSelection() {
		RobotSelButtonActions buttons = Add<RobotSelButtonActions>("Buttons");
		buttons.PlayButton = Obj("PlayBtn");
		buttons.Lock2 = Obj("Lock2");
		buttons.Lock3 = Obj("Lock3");
		buttons.Lock4 = Obj("Lock4");
		Obj("Robots");
	}

	static void LevelSelection() {
		Add<ButtonActions>("Buttons");
		Obj("Levels");
	}

	static void Store() {
		StoreBtnAnims anims = Add<StoreBtnAnims>("StoreAnims");
		anims.HomeBtn = Obj("HomeBtn", x: -500f, y: 300f);
		anims.RestoreBtn = Obj("RestoreBtn", x: 500f, y: 300f);
		Add<ButtonActions>("Buttons");
		Add<AndroidInApps>("InApps");
	}

	// Level1 to Level5, and IntroScene, where the shark and its camera wait for the intro's switch.
	static void Level(bool intro) {
		// Each sound object is tagged with its own name, so a tag search finds it as well as a
		// name search.
		foreach (string sound in new[] { "PeopleScream", "LevelFailMusic", "WinMusic", "SwimShark" }) {
			Obj(sound, tag: sound).AddComponent<AudioSource>();
		}
		GameObject hud = Obj("HealthBarObjs");
		foreach (string icon in new[] { "HealthBarFill", "HealthBarFrame", "HealthCroc", "CounterIcon", "TimerIcon", "ScoreIcon" }) {
			// All six icons start at the same viewport point (0.05, 0.9) under HealthBarObjs.
			// Deactivating that parent hides them all, because activeInHierarchy follows the
			// parent.
			Gui(icon, 0.05f, 0.9f, hud);
		}
		foreach (string text in new[] { "CounterText", "ScoreHUD", "TimerText" }) {
			Add<GUIText>(text, hud);
		}
		Add<GUIText>("TaskText").gameObject.AddComponent<TaskTextManager>();
		Obj("Controlls");
		Obj("HelpObjects");
		GameObject failPage = Obj("LevelFailPage", tag: "LevelFailPage");
		failPage.AddComponent<PopUpEnabled>();
		// Starts inactive and 1280 to the right. GameManager holds it as _LevelWinPage, and
		// UIparent.MoveInGUI activates it and tweens its local x to 0.
		GameObject winPage = Obj("LevelWinPage", x: 1280f, active: false);

		// The tags below are what contact handlers can tell these bodies apart by. Contacts come
		// only from the player's send command, because the engine's Rigidbody here detects none.
		Obj("water_plane_top").AddComponent<MeshCollider>();
		Obj("Sea", tag: "Water").AddComponent<Collider>();
		Obj("Sand", tag: "Ground").AddComponent<Collider>();
		Obj("Rock", tag: "Objects").AddComponent<Collider>();
		GameObject box = Obj("Box", tag: "ObjNoScore");
		box.AddComponent<Collider>();
		box.AddComponent<Rigidbody>();
		Add<ParticleSystem>("BloodParticle");
		Add<ParticleSystem>("2ndCamBlood");

		// In IntroScene the shark and its camera start inactive, so name and tag searches skip
		// them and they get no Start until activated. SwitchRobo reaches them through its Player
		// and MainCam fields instead.
		GameObject shark = Obj("Shark", tag: "Player", active: !intro);
		shark.AddComponent<Controller>();
		Animation swim = shark.AddComponent<Animation>();
		// Clip lengths are in seconds, and a clip plays until its time reaches its length. Jump
		// therefore ends after 1.5 / 0.02 = 75 frames at speed 1.
		swim.AddClip("Slow Swim", 1f);
		swim.AddClip("Quick Swim", 1f);
		swim.AddClip("Jump", 1.5f);
		// AddForce divides by this mass: a force of 1000 adds 1000 × 0.02 / 50 = 0.4 to the
		// velocity.
		shark.AddComponent<Rigidbody>().mass = 50f;
		shark.AddComponent<Collider>();
		Obj("Armature", shark);
		Obj("CamLookAt", shark, y: 1f);
		// Same offset as SharkCamera's starting position (y 5, z -10), so with the shark at the
		// origin the camera begins exactly at NewCamPos.
		Obj("NewCamPos", shark, y: 5f, z: -10f);
		Obj("BulletSpawn", shark, z: 2f);
		Obj("ShooterTarget", shark);
		GameObject camera = Obj("SharkCamera", y: 5f, z: -10f, tag: "MainCamera", active: !intro);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmooothCamera>();

		GameObject canvas = Obj("InGameCanvas");
		CanvasButtonActions buttons = Add<CanvasButtonActions>("Buttons", canvas);
		// Every shark slot holds the one shark body, so any shark choice uses this same object.
		buttons.Shark1 = buttons.Shark2 = buttons.Shark3 = buttons.Shark4 = buttons.Shark5 = shark;
		buttons.Robot1 = Robot(1);
		buttons.Robot2 = Robot(2);
		buttons.Robot3 = Robot(3);
		buttons.Robot4 = Robot(4);
		buttons.SharkCamera = camera;
		buttons.ShootButton = Obj("ShootButton", canvas);
		// Finds the Bullet that Register stored, so Register must have run before any level is
		// built, as Player.Main does.
		buttons.BulletPrefab = (GameObject)Resources.Load("Bullet");

		for (int i = 1; i <= 15; i++) {
			// Fifteen people stand in a row at z 30, 3 apart, from x -21 (i = 1) to x 21 (i = 15).
			// Odd numbers are tagged EnemyMale and even ones EnemyFeMale; for example, Person2
			// stands at x -18 as EnemyFeMale.
			GameObject person = Obj("Person" + i, x: 3f * i - 24f, z: 30f, tag: i % 2 == 1 ? "EnemyMale" : "EnemyFeMale");
			person.AddComponent<Enemy>();
			person.AddComponent<Collider>();
		}
		Walk walk = Host.FindAny("Person1").AddComponent<Walk>();
		// Person1 starts at x -21, exactly on WalkPoint1; WalkPoint2 is 6 to its right.
		walk.Pos1 = Obj("WalkPoint1", x: -21f, z: 30f).transform;
		walk.Pos2 = Obj("WalkPoint2", x: -15f, z: 30f).transform;

		GameObject gunman = Obj("Shooter", z: 25f);
		// The spawn point is a child 1.5 above the shooter, which stands at z 25, between the
		// shark at z 0 and the row of people at z 30.
		gunman.AddComponent<Shooter>().SpawnPoint = Obj("ShooterSpawn", gunman, y: 1.5f).transform;
		gunman.AddComponent<Animation>().AddClip("Shoot", 2f);

		GameObject manager = Obj("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		game.WishBoard = Obj("WishBoard");
		game.InGameCanvas = canvas;
		game._LevelWinPage = winPage.AddComponent<UIparent>();
		game.CongratsBoard = Gui("CongratsBoard", 0f, 0f, winPage);
		game.NextButton = Gui("NextButton", 0f, 0f, winPage);
		game.Share = Gui("Share", 0f, 0f, winPage);
		game.ScoreText = Add<GUIText>("ScoreText", winPage);
		game.TotalScore = Add<GUIText>("TotalScore", winPage);
		game.BonusScore = Add<GUIText>("BonusScore", winPage);
		game.mg_winTxt = Obj("WinText");
		// TimeManager shares the GameManager object, and its _levelFail is the active
		// LevelFailPage built above.
		TimeManager timer = manager.AddComponent<TimeManager>();
		timer.TimeSkin = new GUISkin();
		timer._levelFail = failPage;

		if (intro) {
			SwitchRobo switcher = Add<SwitchRobo>("Intro");
			switcher.Player = shark;
			switcher.MainCam = camera;
			switcher.RoboStill = Obj("RoboStill");
			// Several objects are named ShooterTarget, and Find returns the first active one in
			// creation order. In the intro the shark and robots are inactive, so a search by that
			// name finds RoboStill's.
			Obj("ShooterTarget", switcher.RoboStill);
			switcher.RoboAnim = Obj("RoboAnim", active: false);
			Obj("ShooterTarget", switcher.RoboAnim);
			// RoboCam is active and tagged MainCamera while SharkCamera is inactive, so in the
			// intro a MainCamera tag search finds RoboCam.
			switcher.RoboCam = Obj("RoboCam", y: 3f, z: -6f, tag: "MainCamera");
			switcher.RoboCam.AddComponent<Camera>();
			switcher.SwitchPopup = Obj("SwitchPopup", active: false);
			switcher.ShootBtn = Obj("ShootBtn");
			switcher.PlayPopup = Obj("PlayPopup", active: false);
			switcher.StartPopup = Obj("StartPopup", active: false);
			switcher.EnemyRobo1 = Obj("EnemyRobo1");
			switcher.EnemyRobo2 = Obj("EnemyRobo2");
			switcher.ShootEffect = Add<ParticleSystem>("ShootEffect");
		}
	}

	// A robot body, hidden until the player switches to it, with its own camera.
	static GameObject Robot(int number) {
		// Tagged Player but inactive, so tag searches skip it until it is switched on. Once
		// active, its RobotCamera can answer a MainCamera search only if SharkCamera, created
		// earlier, is inactive.
		GameObject robot = Obj("Robot" + number, tag: "Player", active: false);
		robot.AddComponent<RobotControls>();
		robot.AddComponent<Animator>();
		robot.AddComponent<Collider>();
		Obj("BulletSpawn", robot, z: 1f);
		Obj("ShooterTarget", robot);
		Obj("RobotCamera", robot, y: 3f, z: -6f, tag: "MainCamera").AddComponent<Camera>();
		return robot;
	}

	/// <summary>
	/// Built for the scene named SelectMe. The five Pos points lie 10 apart along x, from 0 to 40.
	/// </summary>
	static void CrocSelection() {
		SelectMe croc = Add<SelectMe>("Croc");
		croc.NextButton = Gui("NextBtn", 0.9f, 0.5f);
		croc.PrevButton = Gui("PrevBtn", 0.05f, 0.5f);
		croc.BuyButn = Gui("BuyBtn", 0.45f, 0.05f);
		croc.Back = Gui("BackBtn", 0.02f, 0.85f);
		croc.Store = Gui("StoreBtn", 0.9f, 0.85f);
		croc.Lock = Gui("Lock", 0.45f, 0.5f);
		croc.MoneyPatch = Gui("MoneyPatch", 0.8f, 0.92f);
		croc.Title = Gui("Title", 0.3f, 0.9f);
		croc.HiddenSelector = Gui("HiddenSelector", 0.2f, 0.2f);
		croc.Pos1 = Obj("Pos1").transform;
		croc.Pos2 = Obj("Pos2", x: 10f).transform;
		croc.Pos3 = Obj("Pos3", x: 20f).transform;
		croc.Pos4 = Obj("Pos4", x: 30f).transform;
		croc.Pos5 = Obj("Pos5", x: 40f).transform;
		croc.MyCamera = Add<Camera>("Camera");
		croc.Select = Blank("Select");
		croc.Buy = Blank("Buy");
		croc.MoneyAvail = Add<GUIText>("MoneyAvail");
		croc.PriceLable = Add<GUIText>("PriceLabel");
	}
}
