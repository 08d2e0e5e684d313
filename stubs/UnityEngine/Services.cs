// Stand-in for the Unity engine's services (UnityEngine is not available here): time, input set by the
// host, PlayerPrefs in memory, scene loading, the screen, resources, logging and WWW downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine {

	public static class Time {
		public static float timeScale { get; set; } = 1f;

		public static float time {
			get { return (float)Engine.now; }
		}

		public static float deltaTime {
			get { return 0.02f * timeScale; }
		}
	}

	public enum KeyCode { Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public struct Touch {
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> last = new HashSet<KeyCode>();
		internal static bool click;
		static float horizontal, vertical;

		public static bool multiTouchEnabled { get; set; }

		public static Vector3 mousePosition { get; internal set; }

		public static int touchCount {
			get { return 0; }
		}

		public static Touch GetTouch(int index) {
			return new Touch();
		}

		public static bool anyKey {
			get { return held.Count > 0 || click; }
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return held.Contains(key) && !last.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return !held.Contains(key) && last.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && click;
		}

		// Unity's default axes: the arrow keys move the value at 3 a second toward -1, 0 or 1, and a
		// key against the current direction snaps it to 0 first.
		public static float GetAxis(string axisName) {
			return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
		}

		static float Axis(float value, KeyCode positive, KeyCode negative) {
			int target = (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
			if (value * target < 0f) {
				value = 0f;
			}
			return Mathf.MoveTowards(value, target, 3f * 0.02f);
		}

		internal static void BeginFrame() {
			horizontal = Axis(horizontal, KeyCode.RightArrow, KeyCode.LeftArrow);
			vertical = Axis(vertical, KeyCode.UpArrow, KeyCode.DownArrow);
		}

		internal static void EndFrame() {
			last.Clear();
			last.UnionWith(held);
			click = false;
		}

		internal static void Clear() {
			held.Clear();
			EndFrame();
			horizontal = vertical = 0f;
		}
	}

	public static class PlayerPrefs {
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) {
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static string GetString(string key) {
			return values.TryGetValue(key, out object v) && v is string s ? s : "";
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";

		// Loads at the end of the frame.
		public static void LoadLevel(string name) {
			Engine.pendingLoad = name;
		}

		// No browser here: the address is logged.
		public static void OpenURL(string url) {
			Debug.Log("open URL " + url);
		}

		public static void Quit() {
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen {
		public static int width {
			get { return 1280; }
		}

		public static int height {
			get { return 800; }
		}

		public static ScreenOrientation orientation { get; set; }
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) {
			return assets.TryGetValue(path, out Object asset) ? asset : null;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// Fetches an http(s) or file address when it is made, so it is done by the time it is yielded.
	public class WWW {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly byte[] data;

		public WWW(string url) {
			try {
				data = url.StartsWith("file:") ? File.ReadAllBytes(new Uri(url).LocalPath) : http.GetByteArrayAsync(url).GetAwaiter().GetResult();
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public string error { get; }

		// Sized from the PNG header; null where the data is not a PNG image.
		public Texture2D texture {
			get {
				if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') {
					return null;
				}
				return new Texture2D(BigEndian(16), BigEndian(20));
			}
		}

		int BigEndian(int at) {
			return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			Application.LoadLevel(sceneName);
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	// The game imports this namespace without using it; a namespace needs a type to cross an assembly.
	static class Namespace {
	}
}
