// Stand-in for the game engine (UnityEngine 4.x): cameras, GUI elements, text, renderers, animations, sound
// and resources, kept as values: nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum PlayMode { StopSameLayer, StopAll }

	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects)
					if (go.activeInHierarchy && go.tag == "MainCamera" && go.camera && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }
		float halfHeight { get { return orthographic ? orthographicSize : (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2); } }

		public Ray ScreenPointToRay (Vector3 p) {
			float x = (p.x / Screen.width * 2 - 1) * halfHeight * aspect, y = (p.y / Screen.height * 2 - 1) * halfHeight;
			Transform t = transform;
			if (orthographic)
				return new Ray (t.position + t.right * x + t.up * y, t.forward);
			// The perspective ray starts at the camera position here, while Unity starts it on the
			// near clip plane.
			return new Ray (t.position, t.forward + t.right * x + t.up * y);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 l = transform.rotation.Inverse () * (p - transform.position);
			float x = l.x, y = l.y;
			if (!orthographic) {
				x /= l.z;
				y /= l.z;
			}
			return new Vector3 ((x / (halfHeight * aspect) + 1) / 2 * Screen.width, (y / halfHeight + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Texture : Object {
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial = new Material ();
		[NonSerialized] Material own;

		// As in the engine, each renderer gets its own copy of the material once it is asked for.
		public Material material {
			get {
				if (own == null)
					sharedMaterial = own = new Material { name = sharedMaterial.name, color = sharedMaterial.color, mainTexture = sharedMaterial.mainTexture };
				return own;
			}
			set { sharedMaterial = own = value; }
		}
	}

	public class GUIElement : Behaviour {
		public bool HitTest (Vector3 screenPosition) {
			return enabled && gameObject.activeInHierarchy && GetScreenRect ().Contains (screenPosition);
		}
		public virtual Rect GetScreenRect () {
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width, p.y * Screen.height, 0, 0);
		}
	}

	public class GUITexture : GUIElement {
		public Texture texture;
		public Color color = Color.gray;
		public Rect pixelInset;

		public override Rect GetScreenRect () {
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement {
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AnimationState {
		public string name;
		public float speed = 1;
		public float time;
		public bool enabled;
	}

	public class Animation : Behaviour {
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		/// <summary>The clip that plays now, or null.</summary>
		public string playing;

		public AnimationState this [string clip] {
			get {
				AnimationState s;
				// An unknown clip name gets a new state here, where Unity returns null.
				if (!states.TryGetValue (clip, out s))
					states [clip] = s = new AnimationState { name = clip };
				return s;
			}
		}

		public bool Play (string clip) { return Play (clip, PlayMode.StopSameLayer); }
		/// <summary>
		/// The PlayMode argument is ignored, and any clip name plays and gives true, whereas Unity
		/// returns false when the animation has no clip of that name.
		/// </summary>
		public bool Play (string clip, PlayMode mode) {
			if (playing != null)
				this [playing].enabled = false;
			playing = clip;
			this [clip].enabled = true;
			return true;
		}
		public void Stop () {
			foreach (AnimationState s in states.Values) {
				s.enabled = false;
				s.time = 0;
			}
			playing = null;
		}
		public void Rewind (string clip) { this [clip].time = 0; }
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		public float time;
		bool playing;
		[NonSerialized] internal bool awoken;

		public bool isPlaying { get { return playing; } }
		public void Play () {
			time = 0;
			playing = clip != null || loop;
		}
		public void Stop () { playing = false; time = 0; }
		public void Pause () { playing = false; }

		// A non-looping clip stops once its length has played.
		internal static void Advance () {
			foreach (AudioSource s in Engine.objects.SelectMany (go => go.GetComponents<AudioSource> ()).Where (s => s.playing).ToList ()) {
				s.time += Time.deltaTime;
				if (s.clip != null && s.time >= s.clip.length) {
					if (s.loop)
						s.time = s.clip.length > 0 ? s.time % s.clip.length : 0;
					else
						s.Stop ();
				}
			}
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) {
			if (clip == null)
				return;
			GameObject go = new GameObject ("One shot audio");
			go.transform.position = position;
			AudioSource s = go.AddComponent<AudioSource> ();
			s.clip = clip;
			s.volume = volume;
			Object.Destroy (go, clip.length);
		}
	}

	public static class RenderSettings {
		public static Color ambientLight = new Color (0.2f, 0.2f, 0.2f, 1);
	}

	public static class Resources {
		// The folder beside the program that holds the Resources placeholders.
		static readonly string folder = Path.Combine (AppContext.BaseDirectory, "Resources");

		// A texture named after a file found under Resources/, else null.
		public static Object Load (string path) {
			if (!Directory.Exists (folder))
				return null;
			string file = Directory.GetFiles (folder, "*", SearchOption.AllDirectories)
				.FirstOrDefault (f => Path.ChangeExtension (Path.GetRelativePath (folder, f), null).Replace ('\\', '/') == path);
			// Every matching file comes back as a 64 by 64 Texture2D whatever it holds, whereas
			// Unity returns the asset in its own type.
			return file == null ? null : new Texture2D (64, 64) { name = Path.GetFileNameWithoutExtension (file) };
		}
	}
}
