// Stand-in for CrossPlatformInput from Unity's standard assets (not available here): on this machine
// there is no touch stick, so it reads the engine's input axes.
using UnityEngine;

public static class CrossPlatformInput {
	public static float GetAxis(string name) {
		return Input.GetAxis(name);
	}
}
