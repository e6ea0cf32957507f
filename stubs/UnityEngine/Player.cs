// Stand-in for Unity's player services: Application, PlayerPrefs, Time, Input, Screen,
// SystemInfo, QualitySettings, AudioListener and Debug. The host sets input and screen size
// through Engine; PlayerPrefs are kept in memory and written by Save to the plain text file that
// the setting PLAYERPREFS_FILE names, read back at first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, WP8Player }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Always LinuxPlayer in this stub, whatever the host runs on; Unity reports the platform
		/// the player is actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine (Path.GetTempPath (), "unity-player"); }
		}
		public static void LoadLevel (string name) { Engine.RequestLoad (name); }
		public static void LoadLevel (int index) { Engine.RequestLoad (index); }
		public static void Quit () { Engine.QuitRequested = true; }
		public static void OpenURL (string url) { Engine.OpenedUrls.Add (url); Debug.Log ("OpenURL " + url); }
		/// <summary>Writes a blank placeholder image: nothing is drawn here.</summary>
		public static void CaptureScreenshot (string filename)
		{
			string path = Path.IsPathRooted (filename) ? filename : Path.Combine (persistentDataPath, filename);
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllBytes (path, new byte[0]);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object> ();
					string file = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE");
					if (!string.IsNullOrEmpty (file) && File.Exists (file))
						foreach (var line in File.ReadAllLines (file)) {
							var p = line.Split ('\t');
							if (p.Length < 3) continue;
							string v = Unescape (p[2]);
							prefs[Unescape (p[1])] = p[0] == "i" ? int.Parse (v, CultureInfo.InvariantCulture) : p[0] == "f" ? (object)float.Parse (v, CultureInfo.InvariantCulture) : v;
						}
				}
				return prefs;
			}
		}

		/// <summary>Empties the prefs in memory without reading the file (a test's fresh start).</summary>
		internal static void Clear () { prefs = new Dictionary<string, object> (); }

		public static void SetInt (string key, int value) { Prefs[key] = value; }
		public static void SetFloat (string key, float value) { Prefs[key] = value; }
		public static void SetString (string key, string value) { Prefs[key] = value ?? ""; }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return Prefs.TryGetValue (key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat (string key) { return GetFloat (key, 0); }
		public static float GetFloat (string key, float defaultValue) { return Prefs.TryGetValue (key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { return Prefs.TryGetValue (key, out var v) && v is string s ? s : defaultValue; }
		public static bool HasKey (string key) { return Prefs.ContainsKey (key); }
		public static void DeleteKey (string key) { Prefs.Remove (key); }
		public static void DeleteAll () { Prefs.Clear (); }

		public static void Save ()
		{
			string file = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE");
			if (string.IsNullOrEmpty (file)) return;
			var sb = new StringBuilder ();
			foreach (var kv in Prefs) {
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				sb.Append (type).Append ('\t').Append (Escape (kv.Key)).Append ('\t')
					.Append (Escape (Convert.ToString (kv.Value, CultureInfo.InvariantCulture))).Append ('\n');
			}
			File.WriteAllText (file, sb.ToString ());
		}

		static string Escape (string s) { return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n"); }
		static string Unescape (string s)
		{
			var sb = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append (s[i]); continue; }
				char c = s[++i];
				sb.Append (c == 't' ? '\t' : c == 'n' ? '\n' : c);
			}
			return sb.ToString ();
		}
	}

	public static class Time
	{
		/// <summary>The frame's length in unscaled seconds: 60 frames a second.</summary>
		public const float maximumDeltaTime = 1f / 60f;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		/// <summary>
		/// Equals deltaTime here, so it follows timeScale; Unity's fixedDeltaTime is a separate,
		/// settable step that is 0.02 by default.
		/// </summary>
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static int frameCount { get; private set; }

		internal static void Reset () { timeScale = 1; deltaTime = 0; time = 0; realtimeSinceStartup = 0; frameCount = 0; }
		internal static void BeginFrame ()
		{
			frameCount++;
			// Every frame lasts exactly 1/60 s times timeScale here, and realtimeSinceStartup
			// grows by 1/60 s per frame, where Unity measures elapsed time on the clock.
			deltaTime = maximumDeltaTime * timeScale;
			time += deltaTime;
			realtimeSinceStartup += maximumDeltaTime;
		}
	}

	public enum KeyCode { None, Escape, Return, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, LeftArrow, RightArrow, UpArrow, DownArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
		/// <summary>
		/// Always 0 in this stub, which tracks at most one touch; Unity gives each finger its own
		/// id.
		/// </summary>
		public int fingerId { get { return 0; } }
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string> (), once = new HashSet<string> ();
		static HashSet<string> now = new HashSet<string> (), before = new HashSet<string> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static Vector2? touch, touchOnce;
		static bool touchedBefore, touching;
		static Vector2 touchPosition;

		internal static void Reset ()
		{
			held.Clear (); once.Clear (); now.Clear (); before.Clear (); axes.Clear ();
			touch = touchOnce = null; touchedBefore = touching = false;
		}

		internal static void BeginFrame ()
		{
			before = now;
			now = new HashSet<string> (held.Concat (once));
			once.Clear ();
			touchedBefore = touching;
			Vector2? t = touchOnce ?? touch;
			touchOnce = null;
			touching = t.HasValue;
			if (touching) touchPosition = t.Value;
		}

		/// <summary>Key names as Unity's string overloads take them: "escape", "return", "c", "1".</summary>
		internal static string Name (KeyCode key)
		{
			if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9) return ((int)(key - KeyCode.Alpha0)).ToString ();
			switch (key) {
			case KeyCode.LeftArrow: return "left";
			case KeyCode.RightArrow: return "right";
			case KeyCode.UpArrow: return "up";
			case KeyCode.DownArrow: return "down";
			default: return key.ToString ().ToLowerInvariant ();
			}
		}

		internal static void Hold (string key, bool down) { if (down) held.Add (key.ToLowerInvariant ()); else held.Remove (key.ToLowerInvariant ()); }
		internal static void Press (string key) { once.Add (key.ToLowerInvariant ()); }
		internal static void SetAxis (string axis, float value) { axes[axis] = value; }
		internal static void SetTouch (Vector2? position) { touch = position; }
		internal static void Tap (Vector2 position) { touchOnce = position; }

		public static bool GetKey (string name) { return now.Contains (name.ToLowerInvariant ()); }
		public static bool GetKey (KeyCode key) { return GetKey (Name (key)); }
		public static bool GetKeyDown (string name) { return GetKey (name) && !before.Contains (name.ToLowerInvariant ()); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown (Name (key)); }
		public static bool GetKeyUp (string name) { return !GetKey (name) && before.Contains (name.ToLowerInvariant ()); }
		public static float GetAxis (string name) { return axes.TryGetValue (name, out var v) ? v : 0; }

		/// <summary>
		/// Only button 0 answers here, and only from the simulated touch; Unity reads the real
		/// mouse buttons.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && touching; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && touching && !touchedBefore; }
		public static Vector3 mousePosition { get { return touchPosition; } }
		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch GetTouch (int index)
		{
			if (!touching || index != 0) throw new ArgumentException ("Index out of bounds.");
			return new Touch { position = touchPosition, phase = touchedBefore ? TouchPhase.Stationary : TouchPhase.Began };
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Hashes the machine name and user name here, so it stays the same for that user on that
		/// machine; Unity takes its identifier from the device.
		/// </summary>
		public static string deviceUniqueIdentifier
		{
			get {
				using (var md5 = System.Security.Cryptography.MD5.Create ())
					return BitConverter.ToString (md5.ComputeHash (Encoding.UTF8.GetBytes (Environment.MachineName + Environment.UserName))).Replace ("-", "").ToLowerInvariant ();
			}
		}
		public static string deviceModel { get { return Environment.MachineName; } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString (); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
	}

	public static class QualitySettings
	{
		internal static int level = 1;
		public static string[] names { get; } = { "Fastest", "Fantastic" };
		public static int GetQualityLevel () { return level; }
		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = Mathf.Clamp (index, 0, names.Length - 1); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log (object message) { Write (Convert.ToString (message, CultureInfo.InvariantCulture)); }
		public static void LogWarning (object message) { Write ("Warning: " + message); }
		public static void LogError (object message) { Write ("Error: " + message); }
		/// <summary>
		/// Draws nothing in this stub; Unity draws the ray as a debug line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
		static void Write (string line)
		{
			Engine.Log.Add (line);
			if (Engine.EchoLog) Console.Error.WriteLine (line);
		}
	}
}
