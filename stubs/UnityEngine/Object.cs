// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour). Written here from the game's calls and Unity's documentation; it
// draws nothing. The frame loop that calls the scripts is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static bool operator == (Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Unity writes the type's full name with its namespace, as in "Cube
		/// (UnityEngine.GameObject)"; this stub uses the short type name.
		/// </summary>
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static Object Instantiate (Object original) { return Engine.Clone (original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Clone (original, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Engine.Clone (original, null, null); }
		public static void Destroy (Object obj) { Destroy (obj, 0); }
		/// <summary>
		/// Destroy with a delay hands the object to the engine's schedule; a falsy object (null or
		/// already destroyed) is skipped silently here.
		/// </summary>
		public static void Destroy (Object obj, float t) { if (obj) Engine.ScheduleDestroy (obj, t); }
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Unity's DontDestroyOnLoad only works on root objects and warns for a child, keeping
			// nothing; this stub instead flags the child's root, so the whole hierarchy above it
			// is kept.
			if (go) go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelfValue = true;
		internal bool keep, isPrefab;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; internal set; }

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.Register (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (value == activeSelfValue) return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (before != activeInHierarchy) Engine.ActivationChanged (this, !before);
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			Engine.Awaken (c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component GetComponent (Type type)
		{
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType (c)) return c;
			return null;
		}
		public T GetComponent<T> () where T : class { return GetComponent (typeof (T)) as T; }
		public Component GetComponent (string type)
		{
			foreach (var c in components) if (!c.destroyed && c.GetType ().Name == type) return c;
			return null;
		}
		public Component[] GetComponentsInChildren (Type type)
		{
			var list = new List<Component> ();
			foreach (var t in transform.Descendants ()) foreach (var c in t.gameObject.components) if (!c.destroyed && type.IsInstanceOfType (c)) list.Add (c);
			return list.ToArray ();
		}
		public T[] GetComponentsInChildren<T> () where T : Component { return Array.ConvertAll (GetComponentsInChildren (typeof (T)), c => (T)c); }

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options, false); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { SendMessage (methodName, value, options, true); }
		void SendMessage (string methodName, object value, SendMessageOptions options, bool hasValue)
		{
			bool received = false;
			foreach (var c in components.ToArray ()) {
				var mb = c as MonoBehaviour;
				if (mb == null || c.destroyed) continue;
				foreach (var m in c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (m.Name != methodName) continue;
					var ps = m.GetParameters ();
					object[] args;
					if (ps.Length == 0) args = new object[0];
					else if (ps.Length == 1 && hasValue && (value == null || ps[0].ParameterType.IsInstanceOfType (value))) args = new[] { value };
					else if (ps.Length == 1 && hasValue && value is IConvertible && ps[0].ParameterType.IsPrimitive) args = new[] { Convert.ChangeType (value, ps[0].ParameterType) };
					else continue;
					received = true;
					Engine.Call (mb, m, args);
					break;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			// Unity's GameObject.Find treats a name containing '/' as a path through the
			// hierarchy; this stub compares the whole string with each object's name only, so a
			// path finds nothing.
			foreach (var go in Engine.Live ()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag (string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
			// undefined tag.
			foreach (var go in Engine.Live ()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		/// <summary>A component's name is its object's name.</summary>
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		internal virtual void OnCloned () { }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public Component[] GetComponentsInChildren (Type type) { return gameObject.GetComponentsInChildren (type); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { gameObject.SendMessage (methodName, value, options); }
		public void SendMessage (string methodName, SendMessageOptions options) { gameObject.SendMessage (methodName, options); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUIText guiText { get { return gameObject.guiText; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set {
				if (value == enabledValue) return;
				enabledValue = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
					Engine.Message (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal object waitingFor;
		internal int frame;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation> ();

		public static void print (object message) { Debug.Log (message); }

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public Coroutine StartCoroutine_Auto (IEnumerator routine) { return StartCoroutine (routine); }
		public void StopAllCoroutines () { coroutines.Clear (); }

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invokes.Add (new Engine.Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke () { invokes.Clear (); }
		public void CancelInvoke (string methodName) { invokes.RemoveAll (i => i.method == methodName); }
	}
}
