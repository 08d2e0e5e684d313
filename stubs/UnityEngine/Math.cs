// Stand-in for the Unity engine's math types (UnityEngine is not available here): vectors, quaternions
// with Unity's Euler order (z, then x, then y) and left-handed axes, Rect, Mathf and Random.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

		public float sqrMagnitude {
			get { return x * x + y * y + z * z; }
		}

		public float magnitude {
			get { return (float)Math.Sqrt(sqrMagnitude); }
		}

		public void Normalize() {
			float m = magnitude;
			this = m > 1e-5f ? this / m : zero;
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01(t);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		// Approximate, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		/// <summary>
		/// Unity prints each component with a fixed number of decimals; this stub drops trailing
		/// zeros, so (1, 0, 2.5) comes out where Unity pads with zeros.
		/// </summary>
		public override string ToString() {
			return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion(0f, 0f, 0f, 1f); }
		}

		public static Quaternion Euler(float x, float y, float z) {
			return Around(Vector3.up, y) * Around(Vector3.right, x) * Around(Vector3.forward, z);
		}

		static Quaternion Around(Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles {
			get {
				double m12 = 2.0 * (y * z - w * x), m02 = 2.0 * (x * z + w * y), m22 = 1.0 - 2.0 * (x * x + y * y);
				double m10 = 2.0 * (x * y + w * z), m11 = 1.0 - 2.0 * (x * x + z * z);
				return new Vector3(Degrees(Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m12)))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
			}
		}

		static float Degrees(double radians) {
			float d = (float)(radians * 180.0 / Math.PI);
			return d < 0f ? d + 360f : d;
		}

		// The opposite turn of a unit rotation.
		public static Quaternion Inverse(Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0f) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1f - t, wb = t;
			if (dot < 0.9995f) {
				double angle = Math.Acos(dot), s = Math.Sin(angle);
				wa = (float)(Math.Sin((1f - t) * angle) / s);
				wb = (float)(Math.Sin(t * angle) / s);
			}
			Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		// The rotation whose forward is the given direction and whose up is as near world up as it can be.
		public static Quaternion LookRotation(Vector3 forward) {
			Vector3 f = forward;
			f.Normalize();
			Vector3 r = Vector3.Cross(Vector3.up, f);
			if (r.sqrMagnitude < 1e-10f) {
				r = Vector3.right;
			}
			r.Normalize();
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0f) {
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float s2 = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
			return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, 0.25f * s2, (r.y - u.x) / s2);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		/// <summary>
		/// Unity's Rect prints its four fields with labels and two fixed decimals; this stub drops
		/// trailing zeros and prints width by height.
		/// </summary>
		public override string ToString() {
			return string.Format("(x {0:0.##}, y {1:0.##}, {2:0.##} x {3:0.##})", x, y, width, height);
		}
	}

	public static class Mathf {
		public static float Clamp01(float value) {
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}

		public static float Round(float f) {
			return (float)Math.Round(f);
		}

		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}

		public static int CeilToInt(float f) {
			return (int)Math.Ceiling(f);
		}

		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Clamp01(t);
		}

		// The shortest difference from current to target, in -180..180 degrees.
		public static float DeltaAngle(float current, float target) {
			float delta = (target - current) % 360f;
			if (delta < 0f) {
				delta += 360f;
			}
			if (delta > 180f) {
				delta -= 360f;
			}
			return delta;
		}

		public static float LerpAngle(float a, float b, float t) {
			return a + DeltaAngle(a, b) * Clamp01(t);
		}

		public static float MoveTowards(float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The maximum is excluded; an empty range gives the minimum.
		public static int Range(int min, int max) {
			return min < max ? random.Next(min, max) : min;
		}
	}
}
