using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh engine with the player's scenes and drives it with the player's commands;
/// it fails when a script threw.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter log = new StringWriter();

	protected GameTest() {
		Host.Reset();
		Scenes.Register();
		Console.SetOut(log);
		Loading.Levelname = null;
		StaticVariables._retryMission = false;
		StaticVariables._presentKillTask = 3;
		StaticVariables._limitInc = 5;
		StaticVariables._selectedCamAngle = 0;
		StaticVariables._sharkSelected = 0;
	}

	public void Dispose() {
		Assert.Empty(Host.Errors);
	}

	protected int Count(string text) {
		return Regex.Matches(log.ToString(), Regex.Escape(text)).Count;
	}

	protected static void Run(params string[] commands) {
		foreach (string command in commands) {
			Player.Run(command);
		}
	}

	// Boot, then after a second in the menu the given scene, with the game's configuration alive.
	protected static void Start(string scene = "Menu") {
		Host.Load("Boot");
		Run("wait 1");
		if (scene != "Menu") {
			Host.Load(scene);
			Host.Frame();
		}
	}

	protected static GameObject Find(string name) {
		return Host.FindAny(name);
	}

	protected static bool Shown(string name) {
		return Find(name).activeSelf;
	}

	protected static string Text(string name) {
		return Find(name).GetComponent<GUIText>().text;
	}

	protected static string Scene {
		get { return Application.loadedLevelName; }
	}

	protected static int Pref(string key) {
		return PlayerPrefs.GetInt(key);
	}
}
