// Stand-in for the Unity engine (UnityEngine), which is not available here: objects, components,
// transforms, the life-cycle methods that Unity calls by name, Invoke, coroutines and scene loading,
// run one 0.02 s frame at a time. `Host` is not Unity API: it is the engine's side that the player
// in example/ and the tests drive (scenes, resources, frames, keys, clicks, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public string name { get; set; }

		public static implicit operator bool(Object o) {
			return !(o is null) && !o.destroyed;
		}

		// Like Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) {
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static void Destroy(Object obj, float t = 0f) {
			if (obj) {
				Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.now + t));
			}
		}

		public static Object Instantiate(Object original) {
			// Only a GameObject can be copied here, and a component passed in throws
			// InvalidCastException. Unity's Instantiate also clones a component together with its
			// GameObject.
			Transform at = ((GameObject)original).transform;
			return Instantiate(original, at.position, at.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = GameObject.Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Refresh(copy);
			return copy;
		}

		/// <summary>
		/// Only a GameObject is accepted here; Unity also takes a component and keeps that
		/// component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public static Object FindObjectOfType(Type type) {
			return Engine.Live().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, inScene;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			inScene = true;
			Engine.all.Add(this);
		}

		public Transform transform { get; }

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T), true);
			Attach(component);
			Engine.Refresh(this);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// With no receiver, this logs a plain message; Unity's default SendMessage logs an error
		/// instead.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			object[] args = value == null ? new object[0] : new[] { value };
			bool received = false;
			foreach (Component c in components.ToArray()) {
				received |= Engine.Call(c, methodName, args);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		/// <summary>
		/// Matches the whole name only. Unity's Find also takes a path such as Parent/Child, which
		/// finds nothing here unless an object carries that literal name.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.Live().FirstOrDefault(g => g.name == name);
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws for a tag that is not
		/// defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.Live().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}

		void Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
		}

		internal static GameObject Copy(GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform))) {
				copy.Attach(c.Copy());
			}
			foreach (Transform child in original.transform.children.ToArray()) {
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object {
		internal bool awoken, onEnabled, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal bool isActive {
			get { return !destroyed && gameObject.activeInHierarchy && !(this is Behaviour b && !b.enabled); }
		}

		internal Component Copy() {
			Component copy = (Component)MemberwiseClone();
			copy.awoken = copy.onEnabled = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				on = value;
				Engine.Refresh(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.timers.Add(new Engine.Timer { target = this, method = methodName, at = Engine.now + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.timers.Add(new Engine.Timer { target = this, method = methodName, at = Engine.now + time, repeat = repeatRate });
		}

		// Runs the routine up to its first yield now, then a step each frame.
		public void StartCoroutine(IEnumerator routine) {
			KeyValuePair<MonoBehaviour, IEnumerator> co = new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine);
			// Whatever the routine yields, WaitForSeconds included, it resumes on the next frame
			// here, while Unity waits as the yielded value says. This method also returns nothing,
			// whereas Unity's returns a Coroutine.
			if (routine.MoveNext()) {
				Engine.coroutines.Add(co);
			}
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public enum Space { World, Self }

	// A child's position is its parent's plus its own turned by the parent's rotation, and its rotation
	// is the parent's times its own.
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			// Parent scale is ignored here. Unity also scales localPosition by the parent's scale,
			// so under a scaled parent positions differ from Unity's.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate(Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 1e-10f) {
				rotation = Quaternion.LookRotation(direction);
			}
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
	}

	static class Engine {
		internal class Timer {
			internal MonoBehaviour target;
			internal string method;
			internal double at;
			internal float repeat;
		}

		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<Exception> errors = new List<Exception>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double now;
		internal static bool loading, quit;
		internal static string pendingLoad;

		internal static IEnumerable<GameObject> Live() {
			return all.Where(g => g.activeInHierarchy);
		}

		// Calls a method by name, private or inherited, as Unity does; an exception is logged and
		// the frame goes on.
		internal static bool Call(Component target, string name, params object[] args) {
			Type type = target.GetType();
			string key = type.FullName + "." + name + "/" + args.Length;
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				for (Type t = type; method == null && t != null; t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				errors.Add(e.InnerException);
				Console.WriteLine("error in " + type.Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		// Awake, OnEnable and OnDisable for what became active or inactive; none while a scene is built.
		internal static void Refresh(GameObject go) {
			if (loading || !go || !go.inScene) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				if (go.activeInHierarchy && !c.awoken) {
					c.awoken = true;
					Call(c, "Awake");
				}
				if (c.isActive != c.onEnabled) {
					c.onEnabled = !c.onEnabled;
					Call(c, c.onEnabled ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Refresh(child.gameObject);
			}
		}

		internal static void DestroyNow(Object obj) {
			if (!obj) {
				return;
			}
			if (obj is Component component) {
				Kill(component);
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToArray()) {
				DestroyNow(child.gameObject);
			}
			foreach (Component c in go.components.ToArray()) {
				Kill(c);
			}
			go.destroyed = true;
			go.transform.parent = null;
			all.Remove(go);
		}

		static void Kill(Component c) {
			if (c.onEnabled) {
				c.onEnabled = false;
				Call(c, "OnDisable");
			}
			if (c.awoken) {
				Call(c, "OnDestroy");
			}
			c.destroyed = true;
		}

		internal static void Leave(GameObject go) {
			go.inScene = false;
			all.Remove(go);
			foreach (Transform child in go.transform.children) {
				Leave(child.gameObject);
			}
		}

		internal static void Load(string name) {
			if (!scenes.TryGetValue(name, out Action build)) {
				Console.WriteLine("error: no scene named " + name);
				return;
			}
			foreach (GameObject go in all.Where(g => g.transform.parent == null && !g.kept).ToList()) {
				DestroyNow(go);
			}
			Application.loadedLevelName = name;
			Console.WriteLine("scene " + name);
			loading = true;
			try {
				build();
			} finally {
				loading = false;
			}
			foreach (GameObject go in all.Where(g => g.transform.parent == null).ToList()) {
				Refresh(go);
			}
		}

		internal static void Frame() {
			Input.BeginFrame();
			List<Component> live = all.SelectMany(g => g.components).ToList();
			foreach (Component c in live.Where(c => c.onEnabled && !c.started)) {
				c.started = true;
				Call(c, "Start");
			}
			if (Time.timeScale > 0f) {
				Each(live, "FixedUpdate");
			}
			Each(live, "Update");
			foreach (Timer timer in timers.Where(t => t.at <= now + 1e-6).OrderBy(t => t.at).ToList()) {
				if (timer.repeat > 0f) {
					timer.at += timer.repeat;
				} else {
					timers.Remove(timer);
				}
				if (!timer.target.destroyed) {
					Call(timer.target, timer.method);
				}
			}
			timers.RemoveAll(t => t.target.destroyed);
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> co in coroutines.ToList()) {
				if (co.Key.destroyed || !co.Value.MoveNext()) {
					coroutines.Remove(co);
				}
			}
			Each(live, "LateUpdate");
			Each(live, "OnGUI");
			foreach (KeyValuePair<Object, double> d in destroys.Where(d => d.Value <= now + 1e-6).ToList()) {
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingLoad != null) {
				string scene = pendingLoad;
				pendingLoad = null;
				Load(scene);
			}
			now += 0.02 * Time.timeScale;
			Input.EndFrame();
		}

		static void Each(List<Component> live, string method) {
			foreach (Component c in live) {
				if (c.started && c.onEnabled) {
					Call(c, method);
				}
			}
		}
	}

	/// <summary>
	/// The host's side of the engine (not Unity API): what Unity's player does around the scripts.
	/// </summary>
	public static class Host {
		public static void Scene(string name, Action build) {
			Engine.scenes[name] = build;
		}

		// A prefab registered here lies outside the scene, as an asset does.
		public static void Resource(string name, Object asset) {
			Resources.assets[name] = asset;
			if (asset is GameObject go) {
				Engine.Leave(go);
			}
		}

		public static void Load(string scene) {
			Engine.Load(scene);
		}

		public static void Frame() {
			Engine.Frame();
		}

		public static void Run(float seconds) {
			for (int i = Mathf.RoundToInt(seconds / 0.02f); i > 0 && !Engine.quit; i--) {
				Engine.Frame();
			}
		}

		public static void Hold(KeyCode key, bool down) {
			if (down) {
				Input.held.Add(key);
			} else {
				Input.held.Remove(key);
			}
		}

		public static void Click(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.click = true;
		}

		/// <summary>Finds an object of the scene by name, inactive ones included.</summary>
		public static GameObject FindAny(string name) {
			return Engine.all.FirstOrDefault(g => g.name == name);
		}

		public static IEnumerable<KeyValuePair<string, object>> Prefs {
			get { return PlayerPrefs.values; }
		}

		public static bool Quit {
			get { return Engine.quit; }
		}

		public static IReadOnlyList<Exception> Errors {
			get { return Engine.errors; }
		}

		/// <summary>Destroys every object and clears time, input, saved prefs and errors.</summary>
		public static void Reset() {
			foreach (GameObject go in Engine.all.Where(g => g.transform.parent == null).ToList()) {
				Engine.DestroyNow(go);
			}
			Engine.timers.Clear();
			Engine.destroys.Clear();
			Engine.coroutines.Clear();
			Engine.errors.Clear();
			Engine.pendingLoad = null;
			Engine.now = 0;
			Engine.quit = false;
			Time.timeScale = 1f;
			PlayerPrefs.values.Clear();
			Input.Clear();
			AudioListener.volume = 1f;
			Application.loadedLevelName = "";
			Advertisements.Advertisement.isInitialized = false;
		}
	}
}
