// Stand-in for the game engine (UnityEngine 4.x): vectors, rotations, colours and rectangles, only what the scripts use.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return "(" + x.ToString ("F1") + ", " + y.ToString ("F1") + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		/// <summary>
		/// Any index other than 0 or 1 returns z here, where Unity throws an
		/// IndexOutOfRangeException for an index outside 0 to 2.
		/// </summary>
		public float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01 (t); return a + (b - a) * t; }
		public override string ToString () { return "(" + x.ToString ("F1") + ", " + y.ToString ("F1") + ", " + z.ToString ("F1") + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// A zero quaternion, as the scripts pass to Instantiate, counts as no rotation.
		internal Quaternion Normal () {
			float m = (float)Math.Sqrt (x * x + y * y + z * z + w * w);
			return m < 1e-6f ? identity : new Quaternion (x / m, y / m, z / m, w / m);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			// Unity multiplies the components exactly as given, but this stub normalizes both
			// factors first, so scaled quaternions still give a unit result and a near-zero
			// quaternion acts as identity.
			a = a.Normal (); b = b.Normal ();
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			q = q.Normal ();
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}

		public Quaternion Inverse () { Quaternion q = Normal (); return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion AngleAxis (float degrees, Vector3 axis) {
			float h = degrees * Mathf.Deg2Rad / 2;
			Vector3 a = axis.normalized * (float)Math.Sin (h);
			return new Quaternion (a.x, a.y, a.z, (float)Math.Cos (h));
		}

		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Vector3 z = forward.normalized, x = Vector3.Cross (upwards, z).normalized;
			if (z == Vector3.zero)
				return identity;
			if (x == Vector3.zero)
				x = Vector3.Cross (Math.Abs (z.y) < 0.9f ? Vector3.up : Vector3.forward, z).normalized;
			Vector3 y = Vector3.Cross (z, x);
			float tr = x.x + y.y + z.z;
			if (tr > 0) {
				float s = (float)Math.Sqrt (tr + 1) * 2;
				return new Quaternion ((y.z - z.y) / s, (z.x - x.z) / s, (x.y - y.x) / s, s / 4);
			}
			if (x.x > y.y && x.x > z.z) {
				float s = (float)Math.Sqrt (1 + x.x - y.y - z.z) * 2;
				return new Quaternion (s / 4, (y.x + x.y) / s, (z.x + x.z) / s, (y.z - z.y) / s);
			}
			if (y.y > z.z) {
				float s = (float)Math.Sqrt (1 + y.y - x.x - z.z) * 2;
				return new Quaternion ((y.x + x.y) / s, s / 4, (z.y + y.z) / s, (z.x - x.z) / s);
			}
			float w = (float)Math.Sqrt (1 + z.z - x.x - y.y) * 2;
			return new Quaternion ((z.x + x.z) / w, (z.y + y.z) / w, w / 4, (x.y - y.x) / w);
		}

		public static float Dot (Quaternion a, Quaternion b) { a = a.Normal (); b = b.Normal (); return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static float Angle (Quaternion a, Quaternion b) {
			return (float)Math.Acos (Math.Min (Math.Abs (Dot (a, b)), 1f)) * 2 * Mathf.Rad2Deg;
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			a = a.Normal (); b = b.Normal ();
			float d = Dot (a, b);
			if (d < 0) { b = new Quaternion (-b.x, -b.y, -b.z, -b.w); d = -d; }
			if (d > 0.9995f)
				return new Quaternion (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t).Normal ();
			float th = (float)Math.Acos (d), s = (float)Math.Sin (th);
			float wa = (float)Math.Sin ((1 - t) * th) / s, wb = (float)Math.Sin (t * th) / s;
			return new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegrees) {
			float angle = Angle (from, to);
			return angle < 1e-3f ? to.Normal () : Slerp (from, to, Math.Min (1f, maxDegrees / angle));
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
		public override string ToString () { return "RGBA(" + r.ToString ("F3") + ", " + g.ToString ("F3") + ", " + b.ToString ("F3") + ", " + a.ToString ("F3") + ")"; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
		public Vector2 center { get { return new Vector2 (x + width / 2, y + height / 2); } }
		public bool Contains (Vector3 p) {
			// The min/max pairs let a rect with negative width or height contain points, which
			// Unity's Contains(Vector3) only does when it is called with allowInverse set to true.
			return p.x >= Math.Min (xMin, xMax) && p.x < Math.Max (xMin, xMax) && p.y >= Math.Min (yMin, yMax) && p.y < Math.Max (yMin, yMax);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint (float d) { return origin + direction * d; }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01 (float v) { return Clamp (v, 0, 1); }
	}
}
