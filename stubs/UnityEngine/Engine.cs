// Stand-in for the game engine (UnityEngine 4.x): the player loop. It keeps the level's objects, sends the
// messages (Awake, Start, Update, FixedUpdate, OnTriggerEnter, OnCollisionEnter, OnApplicationFocus), runs
// coroutines and delayed destroys, and swaps levels through the builders a host registers by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>> ();
		internal static List<Routine> coroutines = new List<Routine> ();
		internal static Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		internal static string pendingLevel;
		static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>> ();
		static float fixedTime;

		internal class Routine {
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator> ();
			public float waitUntil;
			public Coroutine waitFor, handle;
		}

		/// <summary>Where Debug.Log and the engine's own log lines go.</summary>
		public static Action<string> log = Console.WriteLine;
		/// <summary>Set by Application.Quit.</summary>
		public static bool quitRequested;

		/// <summary>The host registers how each level is built.</summary>
		public static void RegisterLevel (string name, Action builder) { levels [name] = builder; }

		/// <summary>Forgets every object, level, input and saved value: a fresh engine.</summary>
		public static void Reset () {
			Unload ();
			levels.Clear ();
			pendingLevel = null; quitRequested = false; fixedTime = 0;
			Time.Reset ();
			Input.Reset ();
			PlayerPrefs.DeleteAll ();
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.WindowsPlayer;
			Random.seed = 0;
		}

		/// <summary>The objects of the level that are active now, in the order they were made.</summary>
		public static GameObject[] ActiveObjects () { return objects.Where (go => go.activeInHierarchy).ToArray (); }

		/// <summary>Makes a tree that is not in the level (a prefab): Find never returns it, nothing runs on it.</summary>
		public static GameObject MakePrefab (GameObject go) {
			foreach (Transform t in Tree (go.transform)) {
				t.gameObject.inScene = false;
				objects.Remove (t.gameObject);
			}
			if (go.transform.parent != null)
				go.transform.parent = null;
			return go;
		}

		internal static IEnumerable<Transform> Tree (Transform t) {
			yield return t;
			foreach (Transform c in t.children.ToList ())
				foreach (Transform d in Tree (c))
					yield return d;
		}

		/// <summary>Loads a registered level at once (the host's first level; Application.LoadLevel checks the others).</summary>
		public static void LoadLevelNow (string name) {
			Action builder = levels [name];
			foreach (GameObject go in objects)
				MarkDestroyed (go);
			Unload ();
			Application.loadedLevelName = name;
			log ("[level] " + name);
			builder ();
		}

		// The level's objects and everything tied to them are forgotten.
		static void Unload () {
			objects.Clear (); coroutines.Clear (); destroyQueue.Clear (); contacts.Clear ();
			Physics.ignored.Clear ();
		}

		static void MarkDestroyed (GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		/// <summary>Runs one frame of Time.deltaTime seconds.</summary>
		public static void Step () {
			Time.Advance ();
			fixedTime += Time.deltaTime;
			// Start comes before a script's first FixedUpdate and physics message, as in the engine.
			Action start = () => ForEachBehaviour (b => {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			});
			// A sound set to play on awake starts with its object's first frame.
			foreach (GameObject go in ActiveObjects ())
				foreach (AudioSource a in go.GetComponents<AudioSource> ())
					if (!a.awoken) {
						a.awoken = true;
						if (a.playOnAwake && a.enabled)
							a.Play ();
					}
			start ();
			float frame = Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime; // as the engine answers inside FixedUpdate
				ForEachBehaviour (b => Call (b, "FixedUpdate"));
				foreach (Rigidbody r in objects.SelectMany (go => go.components.OfType<Rigidbody> ()).Where (r => r.moveTo.HasValue).ToList ()) {
					r.position = r.moveTo.Value;
					r.moveTo = null;
				}
				Contacts ();
			}
			Time.deltaTime = frame;
			start ();
			ForEachBehaviour (b => { if (b.started) Call (b, "Update"); });
			RunCoroutines ();
			ForEachBehaviour (b => { if (b.started) Call (b, "LateUpdate"); });
			foreach (var d in destroyQueue.Where (d => Due (d.Key)).ToList ()) {
				destroyQueue.Remove (d);
				Kill (d.Value);
			}
			AudioSource.Advance ();
			Input.EndFrame ();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevelNow (level);
			}
		}

		/// <summary>Tells every object that the application lost or got the focus.</summary>
		public static void Focus (bool focus) {
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour> ())
						Call (b, "OnApplicationFocus", focus);
		}

		static void ForEachBehaviour (Action<MonoBehaviour> action) {
			foreach (GameObject go in objects.ToArray ())
				foreach (Component c in go.components.ToArray ()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.destroyed && b.enabled && go.activeInHierarchy)
						action (b);
				}
		}

		internal static void Wake (GameObject go) {
			if (!go.activeInHierarchy)
				return;
			foreach (Transform t in Tree (go.transform))
				if (t.gameObject.activeInHierarchy)
					foreach (Component c in t.gameObject.components.ToArray ()) {
						MonoBehaviour b = c as MonoBehaviour;
						if (b != null && !b.awoken) {
							b.awoken = true;
							// This stub sends Awake without the OnEnable call that Unity makes
							// right after it for an enabled behaviour.
							Call (b, "Awake");
						}
					}
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent for what is destroyed here, or for the objects
		/// dropped on a level change, unlike Unity, which sends them to the behaviours being
		/// destroyed.
		/// </summary>
		static void Kill (Object o) {
			if (!o)
				return;
			GameObject go = o as GameObject;
			if (go == null) {
				o.destroyed = true;
				return;
			}
			foreach (Transform t in Tree (go.transform).ToList ()) {
				MarkDestroyed (t.gameObject);
				objects.Remove (t.gameObject);
			}
			if (go.transform.parent_ != null)
				go.transform.parent_.children.Remove (go.transform);
			coroutines.RemoveAll (r => r.owner.destroyed);
		}

		// Instantiate: a copy of the whole tree; references inside the tree point to the copies.
		internal static GameObject Clone (GameObject original, Transform parent) {
			var map = new Dictionary<object, object> ();
			GameObject root = CloneTree (original, parent, map);
			root.name = original.name + "(Clone)";
			foreach (var pair in map.ToList ())
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields ((Component)pair.Key, (Component)pair.Value, map);
			foreach (var pair in map)
				if (pair.Value is GameObject) {
					GameObject go = (GameObject)pair.Value;
					go.inScene = true;
					objects.Add (go);
				}
			Wake (root);
			return root;
		}

		static GameObject CloneTree (GameObject original, Transform parent, Dictionary<object, object> map) {
			GameObject go = new GameObject (original.name, false);
			go.tag = original.tag;
			go.layer = original.layer;
			go.activeSelf_ = original.activeSelf_;
			map [original] = go;
			Transform t = go.transform, o = original.transform;
			map [o] = t;
			t.localPosition_ = o.localPosition_; t.localRotation_ = o.localRotation_; t.localScale = o.localScale;
			if (parent != null) {
				t.parent_ = parent;
				parent.children.Add (t);
			}
			foreach (Component c in original.components)
				if (!(c is Transform) && !c.destroyed) {
					Component copy = (Component)Activator.CreateInstance (c.GetType ());
					copy.gameObject = go;
					go.components.Add (copy);
					map [c] = copy;
				}
			foreach (Transform child in o.children)
				CloneTree (child.gameObject, t, map);
			return go;
		}

		static bool Serialized (FieldInfo f, bool engineType) {
			if (f.IsStatic || f.IsInitOnly || f.IsDefined (typeof(NonSerializedAttribute)))
				return false;
			return engineType || f.IsPublic || f.IsDefined (typeof(SerializeField));
		}

		// Engine components keep all their state; the project's scripts keep their serialized fields, as in the engine.
		static void CopyFields (Component from, Component to, Dictionary<object, object> map) {
			for (Type t = from.GetType (); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool engineType = f.DeclaringType.Assembly == typeof(Engine).Assembly;
					if (!Serialized (f, engineType))
						continue;
					object v = f.GetValue (from);
					if (v is Array) {
						Array a = (Array)((Array)v).Clone ();
						for (int i = 0; i < a.Length; i++) {
							object m;
							if (a.GetValue (i) != null && map.TryGetValue (a.GetValue (i), out m))
								a.SetValue (m, i);
						}
						v = a;
					} else if (engineType && (v is IList || v is IDictionary)) {
						v = Activator.CreateInstance (v.GetType (), v);
					} else if (v != null && map.ContainsKey (v)) {
						v = map [v];
					}
					f.SetValue (to, v);
				}
		}

		// Messages
		static Dictionary<Tuple<Type, string, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, bool>, MethodInfo> ();

		internal static MethodInfo FindMethod (Type type, string name, bool withValue) {
			var key = Tuple.Create (type, name, withValue);
			MethodInfo found;
			if (methods.TryGetValue (key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length <= 1 && (withValue || m.GetParameters ().Length == 0)) {
						if (found == null || m.GetParameters ().Length == (withValue ? 1 : 0))
							found = m;
					}
			return methods [key] = found;
		}

		internal static object Convert (object value, Type type) {
			if (value == null || type.IsInstanceOfType (value))
				return value;
			if (value is IConvertible && (type.IsPrimitive || type == typeof(string)))
				return System.Convert.ChangeType (value, type);
			throw new ArgumentException ("Object of type '" + value.GetType () + "' cannot be converted to type '" + type + "'.");
		}

		internal static object[] Args (MethodInfo m, object value) {
			return m.GetParameters ().Length == 0 ? new object[0] : new[] { Convert (value, m.GetParameters () [0].ParameterType) };
		}

		static object Invoke (MonoBehaviour b, MethodInfo m, object value) {
			object[] args = Args (m, value);
			try {
				object r = m.Invoke (b, args);
				if (r is IEnumerator)
					StartCoroutine (b, (IEnumerator)r);
				return r;
			} catch (TargetInvocationException e) {
				LogException (e.InnerException);
				return null;
			}
		}

		static void LogException (Exception e) { log (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace); }

		internal static void Call (MonoBehaviour b, string name, object value = null) {
			MethodInfo m = FindMethod (b.GetType (), name, value != null);
			if (m != null)
				Invoke (b, m, value);
		}

		internal static void Send (GameObject go, string name, object value, bool withValue, bool require) {
			bool received = false;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour> ()) {
				MethodInfo m = FindMethod (b.GetType (), name, withValue);
				if (m != null) {
					received = true;
					Invoke (b, m, value);
				}
			}
			if (!received && require)
				log ("SendMessage " + name + " has no receiver!");
		}

		// Coroutines
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Routine r = new Routine { owner = owner, handle = new Coroutine { routine = routine } };
			r.stack.Push (routine);
			if (Advance (r))
				coroutines.Add (r);
			return r.handle;
		}

		static void RunCoroutines () {
			foreach (Routine r in coroutines.ToList ())
				if (coroutines.Contains (r) && Due (r.waitUntil) && (r.waitFor == null || r.waitFor.done))
					if (!r.owner.gameObject.activeInHierarchy || r.owner.destroyed || !Advance (r))
						coroutines.Remove (r);
		}

		// Runs the routine to its next yield; false once it has ended.
		static bool Advance (Routine r) {
			r.waitFor = null;
			while (r.stack.Count > 0) {
				bool more;
				try {
					more = r.stack.Peek ().MoveNext ();
				} catch (Exception e) {
					LogException (e);
					more = false;
				}
				if (!more) {
					r.stack.Pop ();
					continue;
				}
				object y = r.stack.Peek ().Current;
				if (y is WaitForSeconds)
					r.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine)
					r.waitFor = (Coroutine)y;
				else if (y is IEnumerator) {
					r.stack.Push ((IEnumerator)y);
					continue;
				}
				return true;
			}
			r.handle.done = true;
			return false;
		}

		// Float time drifts: a moment counts as come within 1e-4 s.
		static bool Due (float at) { return at <= Time.time + 1e-4f; }

		// Trigger and collision entry, checked at each physics step.
		static void Contacts () {
			List<Collider> all = Physics.Colliders ().ToList ();
			var now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ReferenceEquals (ra, rb) || Physics.Ignored (a, b) || !a.Overlaps (b))
						continue;
					var pair = Tuple.Create (a, b);
					now.Add (pair);
					if (!a.isTrigger && !b.isTrigger && ra != null && rb != null)
						Separate (a, b, ra, rb);
					if (contacts.Contains (pair))
						continue;
					// Only the Enter messages are sent. Unity also sends Stay and Exit messages
					// for triggers and collisions, and this stub never does.
					if (a.isTrigger || b.isTrigger) {
						Notify (a, "OnTriggerEnter", b);
						Notify (b, "OnTriggerEnter", a);
					} else {
						Notify (a, "OnCollisionEnter", new Collision (b));
						Notify (b, "OnCollisionEnter", new Collision (a));
					}
				}
			contacts = now;
		}

		// Two bodies do not stay inside each other: the ones that are not kinematic are pushed apart sideways.
		static void Separate (Collider a, Collider b, Rigidbody ra, Rigidbody rb) {
			// Bodies are pushed apart only in the horizontal plane, in steps of 0.05 units, for at
			// most 60 steps. Unity's physics engine instead resolves contacts with its solver
			// along all three axes.
			Vector3 d = b.worldCenter - a.worldCenter;
			d = new Vector3 (d.x, 0, d.z).normalized;
			if (d == Vector3.zero)
				d = Vector3.right;
			float sa = ra.isKinematic ? 0 : rb.isKinematic ? 1 : 0.5f, sb = rb.isKinematic ? 0 : 1 - sa;
			for (int i = 0; i < 60 && (sa > 0 || sb > 0) && a.Overlaps (b); i++) {
				ra.transform.position -= d * (0.05f * sa);
				rb.transform.position += d * (0.05f * sb);
			}
		}

		static void Notify (Collider c, string message, object value) {
			if (c.destroyed || !c.gameObject.activeInHierarchy)
				return;
			var targets = new List<GameObject> { c.gameObject };
			Rigidbody body = c.attachedRigidbody;
			if (body != null && !ReferenceEquals (body.gameObject, c.gameObject))
				targets.Add (body.gameObject);
			// Trigger and collision messages reach only enabled behaviours here, unlike Unity,
			// which sends them to disabled MonoBehaviours too.
			foreach (GameObject go in targets)
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour> ())
					if (b.enabled)
						Call (b, message, value);
		}
	}
}
