// Stand-in for iTween, the third-party Unity tweening library (not available here), written from the
// game's calls: MoveTo, MoveFrom, MoveBy and ScaleTo with the keys x, y, z, time, delay, islocal,
// easetype and looptype. Each tween is a component on its target that runs on the engine's frames,
// waits out its delay and ends exactly on its target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutElastic }

	public enum LoopType { none, pingPong }

	Hashtable args;
	string kind;
	bool local, begun;
	float time, delay, elapsed;
	Vector3 home, from, to;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, "to");
	}

	// Jumps to the given values and moves back to where the object was when the call was made.
	public static void MoveFrom(GameObject target, Hashtable args) {
		Launch(target, args, "from");
	}

	public static void MoveBy(GameObject target, Hashtable args) {
		Launch(target, args, "by");
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, "scale");
	}

	static void Launch(GameObject target, Hashtable args, string kind) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		tween.local = args["islocal"] is bool islocal && islocal;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.home = tween.Get();
		tween.Step(0f);
	}

	Vector3 Get() {
		return kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position;
	}

	void Set(Vector3 value) {
		if (kind == "scale") {
			transform.localScale = value;
		} else if (local) {
			transform.localPosition = value;
		} else {
			transform.position = value;
		}
	}

	float Axis(string axis, float current) {
		if (!args.ContainsKey(axis)) {
			return current;
		}
		return kind == "by" ? current + Convert.ToSingle(args[axis]) : Convert.ToSingle(args[axis]);
	}

	void Update() {
		Step(Time.deltaTime);
	}

	void Step(float deltaTime) {
		elapsed += deltaTime;
		if (!begun) {
			if (elapsed < delay) {
				return;
			}
			begun = true;
			elapsed -= delay;
			Vector3 start = kind == "from" ? home : Get();
			Vector3 goal = new Vector3(Axis("x", start.x), Axis("y", start.y), Axis("z", start.z));
			from = kind == "from" ? goal : start;
			to = kind == "from" ? start : goal;
		}
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		if (t < 1f) {
			Set(from + (to - from) * Ease(t));
			return;
		}
		Set(to);
		if (args["looptype"] is LoopType loop && loop == LoopType.pingPong) {
			Vector3 back = from;
			from = to;
			to = back;
			elapsed = 0f;
		} else {
			Destroy(this);
		}
	}

	float Ease(float t) {
		if (args["easetype"] is EaseType ease && ease == EaseType.easeOutElastic) {
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
		}
		return t;
	}
}
