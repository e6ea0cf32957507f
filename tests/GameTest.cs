using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, empty PlayerPrefs and the game's statics as they were
/// when the program started, then builds the few objects that a scene would hold.
/// </summary>
public abstract class GameTest
{
	static readonly Dictionary<FieldInfo, object> initial = Snapshot ();

	static Dictionary<FieldInfo, object> Snapshot ()
	{
		var values = new Dictionary<FieldInfo, object> ();
		foreach (var asm in new[] { typeof (Score).Assembly, typeof (GA).Assembly })
			foreach (var type in asm.GetTypes ())
				foreach (var f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !type.ContainsGenericParameters) values[f] = f.GetValue (null);
		return values;
	}

	protected GameTest ()
	{
		Engine.Reset ();
		foreach (var kv in initial) {
			if (!kv.Key.IsInitOnly) kv.Key.SetValue (null, kv.Value);
			if (!(kv.Value is Array)) kv.Value?.GetType ().GetMethod ("Clear", Type.EmptyTypes)?.Invoke (kv.Value, null);
		}
	}

	/// <summary>A scene object with these components, as a scene would hold it.</summary>
	protected static GameObject Make (string name, params Type[] components)
	{
		var go = new GameObject (name);
		foreach (var t in components) go.AddComponent (t);
		return go;
	}

	protected static T Get<T> (GameObject go) where T : Component { return go.GetComponent<T> (); }

	protected static void Run (float seconds) { Engine.Run (seconds); }

	/// <summary>A touch on the object through the GUI camera's getButtons, as a player's finger.</summary>
	protected static void Touch (GameObject target)
	{
		var cam = GameObject.Find ("GUI Camera") ?? GuiCamera ();
		Vector3 p = cam.camera.WorldToScreenPoint (target.transform.position);
		Engine.Tap (new Vector2 (p.x, p.y));
		Engine.Frame ();
		Engine.Frame ();
	}

	static GameObject GuiCamera ()
	{
		var cam = Make ("GUI Camera", typeof (Camera), typeof (getButtons));
		cam.camera.orthographicSize = 10;
		cam.transform.position = new Vector3 (0, 0, -20);
		return cam;
	}

	/// <summary>
	/// A button as the scenes hold one: a box to touch, a renderer, and its script with its two
	/// materials and its own text filled in.
	/// </summary>
	protected static T Button<T> (float x = 0, float y = 0) where T : MonoBehaviour
	{
		var go = Make (typeof (T).Name, typeof (MeshRenderer), typeof (BoxCollider), typeof (TextMesh));
		go.transform.position = new Vector3 (x, y, 0);
		var button = go.AddComponent<T> ();
		foreach (var f in typeof (T).GetFields ()) {
			if (f.FieldType == typeof (Material[])) f.SetValue (button, new[] { new Material (), new Material () });
			if (f.FieldType == typeof (TextMesh) && f.GetValue (button) == null) f.SetValue (button, go.GetComponent<TextMesh> ());
		}
		return button;
	}

	protected static List<string> Shown () { return Engine.Shown (); }
}

/// <summary>A test against the score server stand-in, started on a free port, with WWW pointed at it.</summary>
public abstract class OnlineTest : GameTest, IDisposable
{
	protected readonly ScoreServerStandIn.ScoreServer server = new ScoreServerStandIn.ScoreServer (0);

	protected OnlineTest ()
	{
		server.Start ();
		Environment.SetEnvironmentVariable ("WWW_PROXY", "http://127.0.0.1:" + server.Port);
	}

	public void Dispose ()
	{
		Environment.SetEnvironmentVariable ("WWW_PROXY", null);
		server.Stop ();
	}
}
