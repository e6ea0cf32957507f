// Stand-in for the Unity engine's player loop, with a small host API (Engine) through which a
// host program or a test registers scenes, starts one, runs frames, sets input and reads what is
// shown. Nothing is drawn; the frame order is Unity's: Start of new behaviours, FixedUpdate,
// physics, navigation, Update, invokes and coroutines, LateUpdate, OnGUI, destroys, scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public string method; public float due, rate; }
		class Scene { public string name; public int index; public Action build; }
		class Doomed { public Object obj; public float due; }

		static List<GameObject> objects = new List<GameObject> ();
		static readonly List<Scene> scenes = new List<Scene> ();
		static readonly List<Doomed> doomed = new List<Doomed> ();
		static object pendingLoad;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>Urls that Application.OpenURL opened, in order.</summary>
		public static readonly List<string> OpenedUrls = new List<string> ();
		/// <summary>Everything Debug wrote, and the exceptions that scripts threw.</summary>
		public static readonly List<string> Log = new List<string> ();
		public static readonly List<Exception> Exceptions = new List<Exception> ();
		/// <summary>True once Application.Quit was called.</summary>
		public static bool QuitRequested;
		/// <summary>Writes Debug output to standard error as well.</summary>
		public static bool EchoLog;

		/// <summary>Empties the engine: no objects, scenes, input, prefs or records; time at 0.</summary>
		public static void Reset ()
		{
			objects = new List<GameObject> ();
			scenes.Clear (); doomed.Clear (); pendingLoad = null;
			OpenedUrls.Clear (); Log.Clear (); Exceptions.Clear ();
			QuitRequested = false;
			Time.Reset ();
			Input.Reset ();
			GUI.Reset ();
			PlayerPrefs.Clear ();
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
			Screen.width = 1280; Screen.height = 720;
			QualitySettings.level = QualitySettings.names.Length - 1;
			AudioListener.volume = 1;
			Physics.Reset ();
			SocialPlatforms.Local.Reset ();
		}

		// ---- scenes ----

		/// <summary>Registers a scene under its build index and name; build makes its objects.</summary>
		public static void AddScene (int index, string name, Action build)
		{
			scenes.RemoveAll (s => s.name == name);
			scenes.Add (new Scene { name = name, index = index, build = build });
		}

		/// <summary>Loads a scene at once (by name or build index), as the player does at launch.</summary>
		public static void LoadScene (object nameOrIndex)
		{
			pendingLoad = nameOrIndex;
			DoLoad ();
		}

		internal static void RequestLoad (object nameOrIndex) { pendingLoad = nameOrIndex; }

		static void DoLoad ()
		{
			object target = pendingLoad;
			pendingLoad = null;
			Scene scene = target is int i ? scenes.FirstOrDefault (s => s.index == i) : scenes.FirstOrDefault (s => s.name == (string)target);
			foreach (var go in Live ().Where (g => !g.transform.root.gameObject.keep).ToList ())
				if (go.transform.parent == null) Kill (go);
			Application.loadedLevelName = scene != null ? scene.name : target as string ?? "";
			Application.loadedLevel = scene != null ? scene.index : target is int n ? n : -1;
			if (scene != null) Build (scene.build);
		}

		static List<Component> building;

		/// <summary>
		/// Makes objects as a scene load does: Awake and OnEnable wait until all of them are made
		/// and their fields set.
		/// </summary>
		public static void Build (Action build)
		{
			var outer = building;
			building = new List<Component> ();
			try { build (); }
			finally {
				var made = building;
				building = outer;
				foreach (var c in made) if (!c.destroyed && c.gameObject.activeInHierarchy) Awaken (c);
			}
		}

		// ---- objects ----

		internal static void Register (GameObject go) { objects.Add (go); }

		internal static IEnumerable<GameObject> Live ()
		{
			return objects.Where (o => !o.destroyed && !o.isPrefab).ToList ();
		}

		/// <summary>All live scene objects, for a host that looks for one.</summary>
		public static IEnumerable<GameObject> Objects { get { return Live (); } }

		/// <summary>Makes an object a prefab: kept out of the scene (no calls, not found), for Instantiate.</summary>
		public static T Prefab<T> (T obj) where T : Object
		{
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			foreach (var t in go.transform.Descendants ()) t.gameObject.isPrefab = true;
			return obj;
		}

		internal static void Awaken (Component c)
		{
			if (building != null) { building.Add (c); return; }
			if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy && !c.gameObject.isPrefab) {
				mb.awoken = true;
				Message (mb, "Awake");
				if (mb.enabled && !mb.destroyed) Message (mb, "OnEnable");
			}
		}

		internal static void ActivationChanged (GameObject go, bool active)
		{
			if (go.isPrefab) return;
			foreach (var t in go.transform.Descendants ().ToList ()) {
				if (t != go.transform && !t.gameObject.activeSelf) continue;
				foreach (var mb in t.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
					if (active) {
						if (!mb.awoken) { mb.awoken = true; Message (mb, "Awake"); }
						if (mb.enabled) Message (mb, "OnEnable");
					} else if (mb.awoken) {
						if (mb.enabled) Message (mb, "OnDisable");
						mb.coroutines.Clear ();
					}
				}
			}
		}

		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object> ();
			var made = new List<Component> ();
			GameObject root = null;
			foreach (var t in source.transform.Descendants ()) {
				var go = new GameObject (t == source.transform ? t.gameObject.name + "(Clone)" : t.gameObject.name);
				go.tag = t.gameObject.tag; go.layer = t.gameObject.layer; go.activeSelfValue = t.gameObject.activeSelf;
				map[t.gameObject] = go; map[t] = go.transform;
				if (root == null) root = go;
				foreach (var c in t.gameObject.components) {
					if (c is Transform || c.destroyed) continue;
					var copy = (Component)Activator.CreateInstance (c.GetType (), true);
					copy.gameObject = go; copy.name = go.name;
					if (c is Behaviour b) ((Behaviour)copy).enabledValue = b.enabled;
					go.components.Add (copy);
					map[c] = copy;
					made.Add (copy);
				}
			}
			foreach (var t in source.transform.Descendants ()) {
				var nt = (Transform)map[t];
				nt.localPosition = t.localPosition; nt.localRotation = t.localRotation; nt.localScale = t.localScale;
				if (t != source.transform) { nt.parent = (Transform)map[t.parent]; nt.localPosition = t.localPosition; nt.localRotation = t.localRotation; }
				else { nt.position = position ?? t.position; nt.rotation = rotation ?? t.rotation; }
				foreach (var c in t.gameObject.components) if (map.TryGetValue (c, out var copy) && !(c is Transform)) CopyFields (c, (Component)copy, map);
			}
			foreach (var c in made) c.OnCloned ();
			foreach (var c in made) if (c.gameObject.activeInHierarchy) Awaken (c);
			return (Object)map[original is GameObject ? source : original];
		}

		static readonly Type[] baseTypes = { typeof (Object), typeof (Component), typeof (Behaviour), typeof (MonoBehaviour) };

		static void CopyFields (Component from, Component to, Dictionary<object, object> map)
		{
			for (Type type = from.GetType (); !baseTypes.Contains (type); type = type.BaseType) {
				bool engineType = type.Assembly == typeof (Object).Assembly;
				foreach (var f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly) continue;
					if (!engineType && !(f.IsPublic && !f.IsNotSerialized) && f.GetCustomAttribute<SerializeField> () == null) continue;
					f.SetValue (to, Remap (f.GetValue (from), map));
				}
			}
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue (value, out var mapped)) return mapped;
			if (value is Array a && typeof (Object).IsAssignableFrom (a.GetType ().GetElementType ())) {
				var copy = (Array)a.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			return value;
		}

		internal static void ScheduleDestroy (Object obj, float delay)
		{
			doomed.Add (new Doomed { obj = obj, due = Time.time + delay });
		}

		static void Kill (Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go) {
				foreach (var t in go.transform.Descendants ().Reverse ().ToList ()) {
					foreach (var c in t.gameObject.components.ToList ()) Kill (c);
					t.gameObject.destroyed = true;
				}
				go.transform.parent?.children.Remove (go.transform);
				objects.Remove (go);
			} else if (obj is Component c && !(c is Transform)) {
				if (c is MonoBehaviour mb && mb.awoken) {
					if (mb.enabled && mb.gameObject.activeInHierarchy) Message (mb, "OnDisable");
					Message (mb, "OnDestroy");
					mb.coroutines.Clear ();
				}
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else if (obj is Transform tr) {
				tr.destroyed = true;
			} else obj.destroyed = true;
		}

		// ---- calling scripts ----

		internal static MethodInfo Method (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out var m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == 0);
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static void Message (MonoBehaviour mb, string name)
		{
			var m = Method (mb.GetType (), name);
			if (m != null) Call (mb, m, null);
		}

		internal static void Call (MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try {
				object result = m.Invoke (mb, args);
				if (result is IEnumerator e) StartCoroutine (mb, e);
			} catch (TargetInvocationException ex) {
				Fail (ex.InnerException);
			}
		}

		static void Fail (Exception ex)
		{
			Exceptions.Add (ex);
			Debug.LogError (ex.ToString ());
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine (MonoBehaviour mb, IEnumerator routine)
		{
			var co = new Coroutine ();
			co.stack.Push (routine);
			Advance (co);
			if (!co.done) mb.coroutines.Add (co);
			return co;
		}

		static void Advance (Coroutine co)
		{
			co.waitingFor = null;
			co.frame = Time.frameCount;
			while (co.stack.Count > 0) {
				var top = co.stack.Peek ();
				bool moved;
				try { moved = top.MoveNext (); } catch (Exception ex) { Fail (ex); co.stack.Clear (); break; }
				if (!moved) { co.stack.Pop (); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested) { co.stack.Push (nested); continue; }
				if (cur is Coroutine other && other.done) continue;
				if (cur is WaitForSeconds ws) co.waitingFor = Time.time + ws.seconds;
				else co.waitingFor = cur;
				return;
			}
			co.done = true;
		}

		static bool Ready (Coroutine co)
		{
			switch (co.waitingFor) {
			case float until: return Time.time >= until;
			case Coroutine other: return other.done;
			case WWW www: return www.Wait ();
			default: return co.frame < Time.frameCount;
			}
		}

		// ---- the frame ----

		/// <summary>Runs one frame.</summary>
		public static void Frame ()
		{
			Time.BeginFrame ();
			Input.BeginFrame ();
			var behaviours = Behaviours ();
			foreach (var mb in behaviours)
				if (!mb.started && Runs (mb)) { mb.started = true; Message (mb, "Start"); }
			foreach (var mb in Behaviours ()) if (Runs (mb)) Message (mb, "FixedUpdate");
			Physics.Step ();
			NavMeshAgent.StepAll ();
			foreach (var mb in Behaviours ()) if (Runs (mb) && mb.started) Message (mb, "Update");
			foreach (var mb in Behaviours ()) {
				if (mb.destroyed) continue;
				foreach (var inv in mb.invokes.ToList ()) {
					if (Time.time < inv.due || !mb.invokes.Contains (inv)) continue;
					if (inv.rate > 0) inv.due += inv.rate; else mb.invokes.Remove (inv);
					var m = Method (mb.GetType (), inv.method);
					if (m != null) try { m.Invoke (mb, null); } catch (TargetInvocationException ex) { Fail (ex.InnerException); }
				}
				foreach (var co in mb.coroutines.ToList ())
					if (!co.done && mb.coroutines.Contains (co) && Ready (co)) Advance (co);
				mb.coroutines.RemoveAll (c => c.done);
			}
			foreach (var mb in Behaviours ()) if (Runs (mb) && mb.started) Message (mb, "LateUpdate");
			GUI.BeginFrame ();
			foreach (var mb in Behaviours ()) if (Runs (mb) && mb.started) Message (mb, "OnGUI");
			foreach (var d in doomed.ToList ()) if (d.due <= Time.time) { doomed.Remove (d); Kill (d.obj); }
			if (pendingLoad != null) DoLoad ();
		}

		/// <summary>Runs frames for that many seconds of unscaled time.</summary>
		public static void Run (float seconds)
		{
			int frames = (int)Math.Ceiling (seconds / Time.maximumDeltaTime - 1e-4);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			var list = new List<MonoBehaviour> ();
			foreach (var go in Live ()) foreach (var c in go.components) if (c is MonoBehaviour mb) list.Add (mb);
			return list;
		}

		static bool Runs (MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy; }

		// ---- input, set by the host for the next frames ----

		/// <summary>Holds a key down ("escape", "return", "c", "1") until released.</summary>
		public static void HoldKey (string key, bool down) { Input.Hold (key, down); }
		/// <summary>Presses a key for the next frame only.</summary>
		public static void PressKey (string key) { Input.Press (key); }
		public static void SetAxis (string axis, float value) { Input.SetAxis (axis, value); }
		/// <summary>Holds a touch (and mouse button 0) at that screen point; null lifts it.</summary>
		public static void Touch (Vector2? screenPoint) { Input.SetTouch (screenPoint); }
		/// <summary>A touch at that screen point for the next frame only.</summary>
		public static void Tap (Vector2 screenPoint) { Input.Tap (screenPoint); }
		/// <summary>Presses the GUI.Button with that label at the next OnGUI.</summary>
		public static void PressButton (string label) { GUI.Press (label); }
		/// <summary>Types that text into the next GUI.TextField.</summary>
		public static void Type (string text) { GUI.Type (text); }
		public static void SetScreen (int width, int height) { Screen.width = width; Screen.height = height; }

		// ---- what is shown ----

		/// <summary>The visible texts: TextMesh and GUIText on active objects (those that seen passes, when
		/// given), then the last frame's GUI labels.</summary>
		public static List<string> Shown (Func<GameObject, bool> seen = null)
		{
			var list = new List<string> ();
			foreach (var go in Live ()) {
				if (!go.activeInHierarchy || (seen != null && !seen (go))) continue;
				var r = go.renderer;
				var tm = go.GetComponent<TextMesh> ();
				if (tm != null && (r == null || r.enabled) && !string.IsNullOrEmpty (tm.text)) list.Add (tm.text);
				var gt = go.guiText;
				if (gt != null && gt.enabled && !string.IsNullOrEmpty (gt.text)) list.Add (gt.text);
			}
			list.AddRange (GUI.Labels);
			return list;
		}
	}
}
