// Stand-in for the game engine (UnityEngine 4.x): objects, components, transforms, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		public static bool operator == (Object a, Object b) {
			bool an = ReferenceEquals (a, null) || a.destroyed, bn = ReferenceEquals (b, null) || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o) || (o == null && destroyed); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original) {
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = Engine.Clone (go, null);
			return original is GameObject ? clone : (Object)clone.GetComponent (original.GetType ());
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Object o = Instantiate (original);
			Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
			t.position = position;
			t.rotation = rotation;
			return o;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) {
			if (obj)
				Engine.destroyQueue.Add (new KeyValuePair<float, Object> (Time.time + t, obj));
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Engine.objects.ToArray ())
				if (go.activeInHierarchy) {
					Component c = go.GetComponent (type);
					if (c)
						return c;
				}
			return null;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity reports an error when a tag is set
		/// that is not defined in its tag manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf_ = true;
		internal bool inScene;
		public Transform transform { get; private set; }

		public GameObject (string name) : this (name, true) { }
		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform> ();
			this.inScene = inScene;
			if (inScene)
				Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return inScene && !destroyed && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) {
			activeSelf_ = value;
			if (value)
				Engine.Wake (this);
		}
		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }
		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (inScene)
				Engine.Wake (this);
			return c;
		}

		public Component GetComponent (Type type) {
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType (c))
					return c;
			return null;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public T[] GetComponents<T> () where T : Component { return components.Where (c => !c.destroyed).OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> () where T : Component {
			T c = GetComponent<T> ();
			if (c)
				return c;
			foreach (Transform child in transform.children)
				if (child.gameObject.activeInHierarchy && (c = child.gameObject.GetComponentInChildren<T> ()))
					return c;
			return null;
		}

		public void SendMessage (string methodName) { Engine.Send (this, methodName, null, false, true); }
		public void SendMessage (string methodName, object value) { Engine.Send (this, methodName, value, true, true); }
		public void SendMessage (string methodName, SendMessageOptions options) { Engine.Send (this, methodName, null, false, options == SendMessageOptions.RequireReceiver); }

		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		// "A/B" finds B whose parent is A, wherever A is; "/A/B" also needs A at the root; a plain name finds any active object of that name.
		public static GameObject Find (string name) {
			bool rooted = name.StartsWith ("/");
			string[] parts = name.TrimStart ('/').Split ('/');
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && go.name == parts [parts.Length - 1]) {
					Transform t = go.transform;
					bool fits = true;
					for (int i = parts.Length - 2; i >= 0 && fits; i--) {
						t = t.parent;
						fits = t != null && t.name == parts [i];
					}
					if (fits && (!rooted || t.parent == null))
						return go;
				}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// An undefined tag gives an empty array here, and null in the single-object form
			// below, where Unity throws for a tag that is not defined.
			return Engine.objects.Where (go => go.activeInHierarchy && go.tag == tag).ToArray ();
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (go => go.activeInHierarchy && go.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () where T : Component { return gameObject.GetComponents<T> (); }

		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }

		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value) {
			MethodInfo m = Engine.FindMethod (GetType (), methodName, value != null);
			if (m == null) {
				Debug.Log ("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Engine.StartCoroutine (this, (IEnumerator)m.Invoke (this, Engine.Args (m, value)));
		}
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component {
		internal Vector3 localPosition_ = Vector3.zero;
		internal Quaternion localRotation_ = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parent_;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return localPosition_; } set { localPosition_ = value; } }
		public Quaternion localRotation { get { return localRotation_; } set { localRotation_ = value.Normal (); } }

		public Transform parent {
			get { return parent_; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parent_ != null)
					parent_.children.Remove (this);
				parent_ = value;
				if (value != null)
					value.children.Add (this);
				// Only the world position and rotation are restored after reparenting, and
				// localScale is left as it was, whereas Unity's parent setter also adjusts the
				// local scale so that the world scale stays the same.
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parent_ == null ? this : parent_.root; } }

		public Vector3 lossyScale {
			get { return parent_ == null ? localScale : Vector3.Scale (parent_.lossyScale, localScale); }
		}
		public Vector3 position {
			get { return parent_ == null ? localPosition_ : parent_.TransformPoint (localPosition_); }
			set { localPosition_ = parent_ == null ? value : parent_.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parent_ == null ? localRotation_ : parent_.rotation * localRotation_; }
			set { localRotation_ = parent_ == null ? value.Normal () : parent_.rotation.Inverse () * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p) {
			Vector3 s = lossyScale, l = rotation.Inverse () * (p - position);
			return new Vector3 (s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}

		public void Translate (Vector3 v) { Translate (v, Space.Self); }
		public void Translate (Vector3 v, Space space) { position += space == Space.Self ? rotation * v : v; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 point) {
			if (point != position)
				rotation = Quaternion.LookRotation (point - position);
		}

		public Transform Find (string name) {
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part && !c.gameObject.destroyed);
				if (t == null)
					return null;
			}
			return t;
		}
	}
}
