// Stand-in for the Unity engine's built-in components and assets (UnityEngine is not available here):
// animation clips that play for their length, rigid bodies moved by their velocity (no gravity, no
// collision detection: the host sends contacts), sound and particles that keep a playing state, GUI
// textures and texts, and blank textures. ToString gives the state that the player shows.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class AnimationState {
		public string name;
		public float length, time, speed = 1f;
		internal bool playing;

		public float normalizedTime {
			get { return time / length; }
		}
	}

	public class Animation : Behaviour {
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>Host side: a clip of the given length in seconds.</summary>
		public void AddClip(string name, float length) {
			states.Add(new AnimationState { name = name, length = length });
		}

		public AnimationState this[string name] {
			get { return states.FirstOrDefault(s => s.name == name); }
		}

		public void Play() {
			Begin(states[0]);
		}

		// Switches to the clip; one already playing keeps its time.
		public void CrossFade(string animation, float fadeLength) {
			if (!IsPlaying(animation)) {
				Begin(this[animation]);
			}
		}

		public bool IsPlaying(string name) {
			AnimationState state = this[name];
			return state != null && state.playing;
		}

		void Begin(AnimationState state) {
			states.ForEach(s => s.playing = false);
			state.playing = true;
			state.time = 0f;
		}

		void Update() {
			foreach (AnimationState s in states.Where(s => s.playing)) {
				s.time += Time.deltaTime * s.speed;
				s.playing = s.time < s.length;
			}
		}

		public override string ToString() {
			AnimationState state = states.FirstOrDefault(s => s.playing);
			return state == null ? "stopped" : "playing " + state.name + " at " + state.time.ToString("0.##");
		}
	}

	public class Animator : Behaviour {
		string state;

		public void Play(string stateName) {
			state = stateName;
		}

		public override string ToString() {
			return "state " + state;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1f;

		public void AddForce(Vector3 force) {
			velocity += force * 0.02f / mass;
		}

		void FixedUpdate() {
			if (!isKinematic) {
				transform.position += velocity * Time.deltaTime;
			}
		}

		public override string ToString() {
			return "velocity " + velocity + (isKinematic ? " kinematic" : "");
		}
	}

	public class Collider : Component {
	}

	public class MeshCollider : Collider {
		public bool isTrigger;
	}

	public class CharacterController : Collider {
	}

	public class Collision {
		/// <summary>Host side: a contact with the other object.</summary>
		public Collision(GameObject other) {
			gameObject = other;
			collider = other.GetComponent<Collider>();
			rigidbody = other.GetComponent<Rigidbody>();
		}

		public GameObject gameObject { get; }
		public Collider collider { get; }
		public Rigidbody rigidbody { get; }
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		// No sound here: the clip's name is logged.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Debug.Log("sound " + (clip ? clip.name : "missing"));
		}

		public override string ToString() {
			return isPlaying ? "playing" : "stopped";
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		public override string ToString() {
			return isPlaying ? "playing" : "stopped";
		}
	}

	public class Camera : Behaviour {
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin {
	}

	public class GUIStyle {
	}

	public class Font {
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;

		public override string ToString() {
			return "\"" + text + "\"";
		}
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		// The object's position is a viewport position (0..1); the inset is in pixels from it.
		public Rect GetScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public override string ToString() {
			return (enabled ? "shown " : "hidden ") + (texture ? texture.name : "no texture") + " at " + GetScreenRect();
		}
	}
}
