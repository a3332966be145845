// Stand-in for the game engine (UnityEngine 4.x): colliders, raycasts, overlap tests and rigidbodies kept as
// values (no dynamics are simulated).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode { Force, Impulse }

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision {
		public Collider collider { get; private set; }
		public Collision (Collider collider) { this.collider = collider; }
	}

	public class ControllerColliderHit { }

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		// MovePosition moves the body at the next physics step; a second call before it replaces the first.
		internal Vector3? moveTo;
		public void MovePosition (Vector3 p) { moveTo = p; }
		// The stand-in has no dynamics: a force moves nothing.
		public void AddForce (Vector3 force) { }
		public void AddForce (Vector3 force, ForceMode mode) { }
	}

	public abstract class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody> ())
						return t.GetComponent<Rigidbody> ();
				return null;
			}
		}

		/// <summary>The point of the shape nearest to p (p itself when inside).</summary>
		internal abstract Vector3 Closest (Vector3 p);
		/// <summary>Distance along the ray to the surface, or -1.</summary>
		internal abstract float Cast (Ray ray);

		internal Vector3 worldCenter { get { return transform.TransformPoint (center); } }

		internal bool Contains (Vector3 p) { return (Closest (p) - p).magnitude < 1e-4f; }

		/// <summary>The radius of a sphere around the centre that holds the whole shape.</summary>
		internal abstract float Reach ();

		internal bool Overlaps (Collider other) {
			Vector3 p = other.worldCenter, q = p;
			if ((worldCenter - p).magnitude > Reach () + other.Reach () + 1e-3f)
				return false;
			for (int i = 0; i < 16; i++) {
				Vector3 last = p;
				q = Closest (p);
				p = other.Closest (q);
				if ((p - q).magnitude < 1e-3f)
					return true;
				if ((p - last).magnitude < 1e-5f)
					return false;
			}
			return false;
		}

		public bool Raycast (Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit ();
			float d = Contains (ray.origin) ? -1 : Cast (ray);
			if (d < 0 || d > distance)
				return false;
			hit = new RaycastHit { point = ray.GetPoint (d), distance = d, collider = this };
			return true;
		}

		internal float MaxScale (params int[] axes) {
			Vector3 s = transform.lossyScale;
			return axes.Max (a => Math.Abs (s [a]));
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		internal override float Reach () { return Vector3.Scale (size, transform.lossyScale).magnitude / 2; }

		internal override Vector3 Closest (Vector3 p) {
			Vector3 l = transform.InverseTransformPoint (p), min = center - size / 2, max = center + size / 2;
			Vector3 c = new Vector3 (Mathf.Clamp (l.x, min.x, max.x), Mathf.Clamp (l.y, min.y, max.y), Mathf.Clamp (l.z, min.z, max.z));
			return c == l ? p : transform.TransformPoint (c);
		}

		internal override float Cast (Ray ray) {
			Vector3 o = transform.InverseTransformPoint (ray.origin), d = transform.InverseTransformPoint (ray.origin + ray.direction) - o;
			Vector3 min = center - size / 2, max = center + size / 2;
			float tin = float.MinValue, tout = float.MaxValue;
			for (int a = 0; a < 3; a++) {
				if (Math.Abs (d [a]) < 1e-8f) {
					if (o [a] < min [a] || o [a] > max [a])
						return -1;
					continue;
				}
				float t1 = (min [a] - o [a]) / d [a], t2 = (max [a] - o [a]) / d [a];
				tin = Math.Max (tin, Math.Min (t1, t2));
				tout = Math.Min (tout, Math.Max (t1, t2));
			}
			return tin <= tout && tin >= 0 ? tin : -1;
		}
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;

		internal override float Reach () { return radius * MaxScale (0, 1, 2); }

		internal override Vector3 Closest (Vector3 p) {
			Vector3 c = worldCenter, d = p - c;
			float r = radius * MaxScale (0, 1, 2);
			return d.magnitude <= r ? p : c + d.normalized * r;
		}

		internal override float Cast (Ray ray) { return CastSphere (ray, worldCenter, radius * MaxScale (0, 1, 2)); }

		internal static float CastSphere (Ray ray, Vector3 c, float r) {
			Vector3 m = ray.origin - c;
			float b = Vector3.Dot (m, ray.direction), k = Vector3.Dot (m, m) - r * r, disc = b * b - k;
			if (disc < 0)
				return -1;
			float t = -b - (float)Math.Sqrt (disc);
			return t >= 0 ? t : -1;
		}
	}

	public class CapsuleCollider : Collider {
		public float radius = 0.5f;
		public float height = 2;
		public int direction = 1;

		internal override float Reach () { return Math.Max (height / 2, radius) * MaxScale (0, 1, 2); }

		void Segment (out Vector3 a, out Vector3 b, out float r) {
			int[] others = Enumerable.Range (0, 3).Where (i => i != direction).ToArray ();
			r = radius * MaxScale (others);
			float half = Math.Max (0, height * MaxScale (direction) / 2 - r);
			Vector3 axis = direction == 0 ? transform.right : direction == 1 ? transform.up : transform.forward;
			Vector3 c = worldCenter;
			a = c - axis * half;
			b = c + axis * half;
		}

		static Vector3 OnSegment (Vector3 a, Vector3 b, Vector3 p) {
			Vector3 ab = b - a;
			float l = Vector3.Dot (ab, ab);
			return l < 1e-8f ? a : a + ab * Mathf.Clamp01 (Vector3.Dot (p - a, ab) / l);
		}

		internal override Vector3 Closest (Vector3 p) {
			Vector3 a, b;
			float r;
			Segment (out a, out b, out r);
			Vector3 s = OnSegment (a, b, p), d = p - s;
			return d.magnitude <= r ? p : s + d.normalized * r;
		}

		internal override float Cast (Ray ray) {
			Vector3 a, b;
			float r;
			Segment (out a, out b, out r);
			float best = float.MaxValue, t;
			foreach (Vector3 end in new[] { a, b })
				if ((t = SphereCollider.CastSphere (ray, end, r)) >= 0)
					best = Math.Min (best, t);
			Vector3 axis = (b - a).normalized;
			if (axis != Vector3.zero) {
				Vector3 m = ray.origin - a, dp = ray.direction - axis * Vector3.Dot (ray.direction, axis), mp = m - axis * Vector3.Dot (m, axis);
				float qa = Vector3.Dot (dp, dp), qb = 2 * Vector3.Dot (dp, mp), qc = Vector3.Dot (mp, mp) - r * r, disc = qb * qb - 4 * qa * qc;
				if (qa > 1e-8f && disc >= 0) {
					t = (-qb - (float)Math.Sqrt (disc)) / (2 * qa);
					float along = Vector3.Dot (ray.GetPoint (t) - a, axis);
					if (t >= 0 && along >= 0 && along <= (b - a).magnitude)
						best = Math.Min (best, t);
				}
			}
			return best == float.MaxValue ? -1 : best;
		}
	}

	public static class Physics {
		internal static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>> ();

		// Enabled colliders of active objects; a ray skips layer 2 (Ignore Raycast).
		internal static List<Collider> Colliders () {
			return Engine.ActiveObjects ().SelectMany (go => go.components.OfType<Collider> ()).Where (c => c.enabled && !c.destroyed).ToList ();
		}
		static IEnumerable<Collider> Raycastable () { return Colliders ().Where (c => c.gameObject.layer != 2).ToList (); }

		public static bool Raycast (Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit ();
			bool found = false;
			foreach (Collider c in Raycastable ()) {
				RaycastHit h;
				if (c.Raycast (ray, out h, distance) && (!found || h.distance < hit.distance)) {
					hit = h;
					found = true;
				}
			}
			return found;
		}
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			return Raycast (new Ray (origin, direction), out hit, distance);
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			// This skips layer 2 through Raycastable, but Unity's OverlapSphere tests all layers
			// by default, including Ignore Raycast.
			return Raycastable ().Where (c => (c.Closest (position) - position).magnitude <= radius).ToArray ();
		}

		public static void IgnoreCollision (Collider a, Collider b) { ignored.Add (Tuple.Create (a, b)); }
		internal static bool Ignored (Collider a, Collider b) { return ignored.Contains (Tuple.Create (a, b)) || ignored.Contains (Tuple.Create (b, a)); }
	}
}
