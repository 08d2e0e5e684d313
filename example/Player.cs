// The player: does the engine's part of starting the game, loading its scenes and running its frames,
// and takes typed commands, one a line, in place of a person's touches, keys and contacts.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads commands from standard input until the engine's quit flag is set or input runs out. Each
/// line goes through Run, which drops any trailing # comment, splits the rest on spaces and
/// dispatches on the first word. Every command that touches scripts runs at least one frame
/// afterwards, so Start, Update and pending scene loads take effect before the next line is read.
/// </summary>
public static class Player {

	// The saved PlayerPrefs, kept between runs as the engine keeps them on a device: a line a key, with
	// its type (int or string) and value, tab-separated.
	const string PrefsFile = "PlayerPrefs.txt";

	/// <summary>
	/// Prefs are loaded before the first scene is built, so the scripts' Awake and OnEnable in that
	/// scene already see saved values. The first argument names that scene, or Boot when no
	/// argument is given.
	/// </summary>
	public static void Main(string[] args) {
		LoadPrefs();
		Scenes.Register();
		Host.Load(args.Length > 0 ? args[0] : "Boot");
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) {
			Run(line);
		}
		// Written only once the loop ends, by quit or end of input. The type column is int only
		// for values boxed as int; every other value is written as string and read back as one.
		File.WriteAllLines(PrefsFile, Host.Prefs.Select(p => string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}", p.Key, p.Value is int ? "int" : "string", p.Value)));
	}

	static void LoadPrefs() {
		if (!File.Exists(PrefsFile)) {
			return;
		}
		// The split is limited to three parts, so a value that itself contains tabs stays whole in
		// the third field.
		foreach (string[] pref in File.ReadAllLines(PrefsFile).Select(l => l.Split('\t', 3))) {
			if (pref[1] == "int") {
				PlayerPrefs.SetInt(pref[0], int.Parse(pref[2], CultureInfo.InvariantCulture));
			} else {
				PlayerPrefs.SetString(pref[0], pref[2]);
			}
		}
	}

	public static void Run(string line) {
		// Example: "key Space 0.5  # jump" gives the words key, Space and 0.5. The extra spaces
		// vanish because empty entries are removed.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		try {
			Command(words);
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
			Console.WriteLine("bad command: " + line.Trim());
		}
	}

	static void Command(string[] words) {
		switch (words[0]) {
		case "wait":
			// Runs whole 0.02 s frames, so wait 1 runs 50 frames and wait 0.01 rounds to zero
			// frames.
			Host.Run(Number(words[1]));
			break;
		case "call":
			// Active uses GameObject.Find, which sees only objects active in the hierarchy. An
			// inactive target prints a message and receives nothing, but the frame still runs.
			Active(words[1])?.SendMessage(words[2]);
			Host.Frame();
			break;
		case "key":
			// Holds the key for the given seconds, or 0.02 s (one frame) when none is given. It
			// then runs one more frame with the key released.
			KeyCode key = Enum.Parse<KeyCode>(words[1]);
			Host.Hold(key, true);
			Host.Run(words.Length > 2 ? Number(words[2]) : 0.02f);
			Host.Hold(key, false);
			Host.Frame();
			break;
		case "click":
			Host.Click(Number(words[1]), Number(words[2]));
			Host.Frame();
			break;
		case "send":
			GameObject other = Host.FindAny(words[3]);
			if (other == null) {
				Console.WriteLine("no object named " + words[3]);
				return;
			}
			// The argument depends on the method name. A name starting with OnTrigger gets the
			// other object's Collider; any other, such as OnCollisionEnter, gets a Collision built
			// from it. If the other object has no Collider, the value is null and SendMessage
			// looks for a method with no parameters. The receiver must be active, but the other
			// object may be inactive, since FindAny searches all objects.
			Active(words[1])?.SendMessage(words[2], words[2].StartsWith("OnTrigger") ? (object)other.GetComponent<Collider>() : new Collision(other));
			Host.Frame();
			break;
		case "show":
			Show(words[1]);
			break;
		case "prefs":
			foreach (var pref in Host.Prefs) {
				Console.WriteLine(pref.Key + " = " + pref.Value);
			}
			break;
		case "texture":
			Texture(words[1]);
			break;
		case "id":
			Console.WriteLine("id " + SA_IdFactory.NextId + ", random " + SA_IdFactory.RandomString);
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	static float Number(string text) {
		// The invariant culture makes "0.5" parse the same on every machine; "0,5" throws
		// FormatException, which Run reports.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Active(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) {
			Console.WriteLine("no active object named " + name);
		}
		return go;
	}

	static void Show(string name) {
		GameObject go = Host.FindAny(name);
		if (go == null) {
			Console.WriteLine("no object named " + name);
			return;
		}
		Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", at " + go.transform.position + ", rotation " + go.transform.eulerAngles + ", local " + go.transform.localPosition);
		// Transform is skipped because position and rotation are already printed. A state that is
		// empty, or only the type's full name (the default ToString), is left off.
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform))) {
			string state = c is MonoBehaviour ? Fields(c) : c.ToString();
			Console.WriteLine("  " + c.GetType().Name + (state == "" || state == c.GetType().FullName ? "" : ": " + state));
		}
	}

	// A script's public fields of plain types, its static ones included.
	static string Fields(Component script) {
		// DeclaredOnly leaves out fields inherited from base classes, and GetValue takes null as
		// the target for a static field.
		return string.Join(", ", script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
			.Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string))
			.Select(f => f.Name + " " + f.GetValue(f.IsStatic ? null : script)));
	}

	static void Texture(string url) {
		WWWTextureLoader loader = WWWTextureLoader.Create();
		bool loaded = false;
		// The handler may run inside LoadTexture or on a later frame. Up to 10 frames (0.2 s of
		// game time) wait for it, and if it never runs nothing is printed. The loader's object is
		// destroyed either way; that happens at the end of the next frame.
		loader.OnLoad += texture => {
			loaded = true;
			Console.WriteLine(texture == null ? "texture failed to load" : "texture " + texture.width + " x " + texture.height);
		};
		loader.LoadTexture(url);
		for (int i = 0; i < 10 && !loaded; i++) {
			Host.Frame();
		}
		UnityEngine.Object.Destroy(loader.gameObject);
	}
}
