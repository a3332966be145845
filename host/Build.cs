// The host's shorthand for making a level's objects, as the engine's scene files would hold them.
using UnityEngine;

public static class Build {

	/// <summary>An object at a local position under parent (or at the root).</summary>
	public static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>Adds the component and returns the object, for chaining.</summary>
	public static GameObject With<T> (this GameObject go) where T : Component {
		go.AddComponent<T> ();
		return go;
	}

	/// <summary>A box collider of the given size on the object.</summary>
	public static GameObject Box (this GameObject go, float w, float h, float d = 1, bool trigger = false) {
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (w, h, d);
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>A tappable sprite: the frame it shows and a box collider.</summary>
	public static GameObject Button (string name, Transform parent, float x, float y, float w, float h) {
		return Obj (name, parent, x, y).With<exSpriteAnimation> ().Box (w, h);
	}

	/// <summary>Gives the object a sprite of the given width.</summary>
	public static GameObject Width (this GameObject go, float width) {
		go.AddComponent<exSprite> ().width = width;
		return go;
	}

	/// <summary>A TextMesh object under parent.</summary>
	public static GameObject Text (string name, Transform parent = null, float x = 0, float y = 0) {
		GameObject go = Obj (name, parent, x, y, 0);
		go.AddComponent<TextMesh> ();
		return go;
	}

	/// <summary>A GUITexture at viewport point (x, y), its w x h pixel rect centred there.</summary>
	public static GameObject Gui (string name, float x, float y, float w, float h) {
		GameObject go = Obj (name);
		go.transform.position = new Vector3 (x, y, 0);
		go.AddComponent<GUITexture> ().pixelInset = new Rect (-w / 2, -h / 2, w, h);
		return go;
	}

	/// <summary>A GUIText at viewport point (x, y).</summary>
	public static GameObject GuiText (string name, float x, float y, string text = "", Transform parent = null) {
		GameObject go = Obj (name, parent);
		go.transform.position = new Vector3 (x, y, 0);
		go.AddComponent<GUIText> ().text = text;
		return go;
	}

	/// <summary>The main camera: orthographic for the menus (world units are pixels once FullResolution applies), else perspective.</summary>
	public static GameObject Camera (string name, bool orthographic, float x = 0, float y = 0, float z = -10) {
		GameObject go = Obj (name, null, x, y, z);
		go.tag = "MainCamera";
		go.AddComponent<Camera> ().orthographic = orthographic;
		return go;
	}

	/// <summary>Adds n AudioSources, each with a one-second clip named after the object; only the ambient one (if any), the level's
	/// two-minute music, plays on awake and loops.</summary>
	public static AudioSource[] Sounds (this GameObject go, int n, int ambient = -1) {
		AudioSource[] sources = new AudioSource[n];
		for (int i = 0; i < n; i++) {
			sources [i] = go.AddComponent<AudioSource> ();
			sources [i].clip = Clip (go.name + i, i == ambient ? 120 : 1);
			sources [i].playOnAwake = sources [i].loop = i == ambient;
		}
		return sources;
	}

	public static AudioClip Clip (string name, float length = 1) { return new AudioClip (name, length); }

	/// <summary>Takes the tree out of the level: a prefab the scripts instantiate.</summary>
	public static GameObject Prefab (GameObject go) { return Engine.MakePrefab (go); }
}
