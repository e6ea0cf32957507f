// Stand-in for Unity's rendering, GUI, camera, audio, animation and particle components. Nothing
// is drawn: each keeps its state (enabled, material, text, clip playing, emission) for the host to
// read, and GUI records its labels (Engine.Shown) and answers the buttons and fields that the host
// pressed or typed into (Engine.PressButton, Engine.Type).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class GUISkin : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2 (1, 1);
		public Material () { }
		public Material (Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; mainTextureScale = source.mainTextureScale; }
		/// <summary>The game's materials all use a shader with a main colour.</summary>
		public bool HasProperty (string propertyName) { return propertyName == "_Color" || propertyName == "_MainTex"; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool own;
		public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }
		/// <summary>As in Unity, reading material gives this renderer its own copy.</summary>
		public Material material
		{
			get {
				if (!own && shared != null) { shared = new Material (shared); own = true; }
				return shared;
			}
			set { shared = value; own = false; }
		}
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		internal override void OnCloned () { own = false; }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public static class GUI
	{
		static List<string> labels = new List<string> ();
		static readonly List<string> presses = new List<string> ();
		static string typed;
		public static GUISkin skin;

		/// <summary>The labels, buttons and fields of the last complete OnGUI pass.</summary>
		internal static List<string> Labels { get { return labels; } }

		internal static void Reset () { labels.Clear (); presses.Clear (); typed = null; skin = null; }
		internal static void BeginFrame () { labels = new List<string> (); }
		internal static void Press (string text) { presses.Add (text); }
		internal static void Type (string text) { typed = text; }

		public static void Label (Rect position, string text) { labels.Add (text); }
		public static bool Button (Rect position, string text)
		{
			labels.Add (text);
			return presses.Remove (text);
		}
		public static string TextField (Rect position, string text, int maxLength)
		{
			if (typed != null) { text = typed; typed = null; }
			if (text.Length > maxLength) text = text.Substring (0, maxLength);
			labels.Add (text);
			return text;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		public static Camera main
		{
			get {
				var go = GameObject.FindWithTag ("MainCamera");
				return go ? go.camera : null;
			}
		}

		/// <summary>Orthographic: the screen spans 2 orthographicSize high, centred on the camera.</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 local = new Vector3 ((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray (transform.position + transform.rotation * local, transform.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			return new Vector3 (local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, ignoreListenerVolume;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { isPlaying = true; }
	}

	public class AnimationState
	{
		public float speed = 1;
		public int layer;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		/// <summary>The clip playing on each layer: a clip replaces the one on its own layer only.</summary>
		readonly Dictionary<int, string> layers = new Dictionary<int, string> ();
		/// <summary>The clip last played or faded to, null after Stop.</summary>
		public string playing;
		public AnimationState this[string name]
		{
			get {
				if (!states.TryGetValue (name, out var s)) states[name] = s = new AnimationState ();
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying (string name) { return layers.TryGetValue (this[name].layer, out var n) && n == name; }
		public bool Play () { return true; }
		public bool Play (string animation) { layers[this[animation].layer] = playing = animation; return true; }
		public void CrossFade (string animation) { Play (animation); }
		public void CrossFade (string animation, float fadeLength) { Play (animation); }
		public void Stop () { playing = null; layers.Clear (); }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10;
		public bool isPlaying { get; private set; } = true;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
}
