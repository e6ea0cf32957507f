// The host's part of the game: what Unity and the game's scenes do. It registers the scenes of
// the main flow, built in code with the inspector values the scripts need, starts the first one
// and runs commands from standard input, printing what the screen shows after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main ()
	{
		// EchoLog turns on whenever ENGINE_LOG exists in the environment, whatever its value,
		// including an empty one.
		Engine.EchoLog = Environment.GetEnvironmentVariable ("ENGINE_LOG") != null;
		// Scenes are registered by index before LoadScene(0), so "splash" is the scene that
		// starts.
		Engine.AddScene (0, "splash", Splash);
		Engine.AddScene (1, "title", Title);
		Engine.AddScene (2, "mall", Mall);
		Engine.AddScene (3, "rate", Rate);
		Engine.LoadScene (0);
		Engine.Frame ();
		Print ();
		string line;
		// The loop ends at the end of input or once Engine.QuitRequested is set, and Main returns
		// 0 in both cases.
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
			// Splitting only at the first space keeps spaces inside the argument: "touch NEW GAME"
			// gives the command "touch" and the argument "NEW GAME".
			string[] word = line.Trim ().Split (' ', 2);
			string arg = word.Length > 1 ? word[1].Trim () : "";
			switch (word[0]) {
			// An empty line and an unknown command both continue without calling Print, so only
			// handled commands produce a screen line.
			case "": continue;
			case "quit": return 0;
			// Parsing with the invariant culture reads "wait 1.5" as 1.5 seconds in any locale; a
			// malformed number throws FormatException, which nothing here catches.
			case "wait": Engine.Run (float.Parse (arg, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "key": Engine.PressKey (arg); Engine.Frame (); break;
			// When no camera sees the named object, ScreenPoint prints "no NAME here" and there is
			// no tap, but both frames still run.
			case "touch": Vector2? at = ScreenPoint (arg); if (at.HasValue) Engine.Tap (at.Value); Engine.Frame (); Engine.Frame (); break;
			// "none" lifts the touch. "left" holds buttonLeft and any other word holds
			// buttonRight, so "hold up" holds the right button.
			case "hold": Engine.Touch (arg == "none" ? null : ScreenPoint (arg == "left" ? "buttonLeft" : "buttonRight")); Engine.Frame (); break;
			case "show": break;
			default: Console.WriteLine ("commands: wait SECONDS, touch NAME, hold left|right|none, key NAME, show, quit"); continue;
			}
			Print ();
		}
		return 0;
	}

	/// <summary>The enabled camera that has the object on its screen, or null.</summary>
	static Camera Seeing (GameObject go)
	{
		// The first object in Engine.Objects whose camera exists, is enabled and active, and
		// projects the object's position onto the screen wins.
		return Engine.Objects.Select (o => o.camera).FirstOrDefault (c => c && c.enabled && c.gameObject.activeInHierarchy && OnScreen (c.WorldToScreenPoint (go.transform.position)));
	}

	/// <summary>
	/// z &gt; 0 keeps only points in front of the camera; the edges count, so x equal to
	/// Screen.width is on screen.
	/// </summary>
	static bool OnScreen (Vector3 p) { return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height; }

	/// <summary>Where the object named so is on screen, or null (and "no NAME here") if no camera sees it.</summary>
	static Vector2? ScreenPoint (string name)
	{
		// Only the first active object with this name that some camera sees is used; the same
		// Seeing call on the next lines then gives its camera.
		var go = Engine.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy && Seeing (o) != null);
		if (go == null) { Console.WriteLine ("no " + name + " here"); return null; }
		Vector3 p = Seeing (go).WorldToScreenPoint (go.transform.position);
		return new Vector2 (p.x, p.y);
	}

	/// <summary>
	/// Count of Engine.OpenedUrls already printed, so each Print lists only new ones: with 3 opened
	/// and 2 shown, Skip(2) prints the third and the count becomes 3.
	/// </summary>
	static int urlsShown;

	static void Print ()
	{
		// Newlines inside texts become spaces so each screen stays on one output line.
		Console.WriteLine ("[" + Application.loadedLevelName + "] " + string.Join (" | ", Engine.Shown (go => Seeing (go) != null).Select (t => t.Replace ("\n", " "))));
		foreach (var url in Engine.OpenedUrls.Skip (urlsShown)) Console.WriteLine ("  url: " + url);
		urlsShown = Engine.OpenedUrls.Count;
		if (Engine.QuitRequested) Console.WriteLine ("[quit]");
	}

	// ---- building blocks, as the scenes hold them ----

	static GameObject Make (string name, Vector3 position, params Type[] components)
	{
		var go = new GameObject (name);
		go.transform.position = position;
		foreach (var t in components) go.AddComponent (t);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component { return go.AddComponent<T> (); }

	/// <summary>A GUI camera far off the level, with getButtons turning touches into Clicks.</summary>
	static GameObject GuiCamera (string name = "GUI Camera", float x = 1000)
	{
		// At the default x of 1000 and z of -20, this camera faces what Text places at 1000 + x.
		// An orthographicSize of 10 is half the view height, which covers the texts' y values from
		// -9 to 9.
		var cam = Make (name, new Vector3 (x, 0, -20), typeof (Camera));
		cam.camera.orthographicSize = 10;
		Add<getButtons> (cam);
		return cam;
	}

	/// <summary>A touchable text in the GUI camera's view.</summary>
	static GameObject Text (string name, float x, float y, string text = "")
	{
		var go = Make (name, new Vector3 (1000 + x, y, 0), typeof (MeshRenderer), typeof (BoxCollider), typeof (TextMesh));
		go.GetComponent<TextMesh> ().text = text;
		go.renderer.material = new Material ();
		return go;
	}

	/// <summary>Moves the object from the GUI camera's view to the pause camera's.</summary>
	static GameObject InPause (GameObject go)
	{
		// Shifting by 1000 moves a Text from x around 1000 into the view of the Pause Camera built
		// at x 2000.
		go.transform.position += new Vector3 (1000, 0, 0);
		return go;
	}

	static Material[] Materials () { return new[] { new Material (), new Material () }; }

	static T Prefab<T> (string name) where T : Component
	{
		var go = new GameObject (name);
		var c = go.AddComponent<T> ();
		// The object holds just the one component, and that component goes to Engine.Prefab; its
		// result is returned.
		return Engine.Prefab (c);
	}

	static carAInavmesh Police (Vector3 position, carCtrl3 car)
	{
		var police = Make ("police", position, typeof (MeshRenderer), typeof (BoxCollider), typeof (Rigidbody), typeof (NavMeshAgent));
		police.tag = "Enemy";
		police.rigidbody.isKinematic = true;
		var ai = Add<carAInavmesh> (police);
		// Police cars reuse the player's wreck and explosion prefabs.
		ai.crashedCar = car.crashedCar;
		ai.exploPrefab = car.exploPrefab;
		return ai;
	}

	// ---- scenes ----

	static void Splash ()
	{
		Make ("splash", Vector3.zero, typeof (splashScreen), typeof (nameCheck));
	}

	static void Title ()
	{
		GuiCamera ();
		var start = Add<buttonStartNew> (Text ("NEW GAME", 0, 6));
		// The button stores "mall" both as whereTo and as level.
		start.whereTo = start.level = "mall";
		var sfx = Text ("SFX", 0, 3);
		Add<buttonSFXVolume> (sfx).teksti = sfx.GetComponent<TextMesh> ();
		sfx.GetComponent<buttonSFXVolume> ().materials = Materials ();
		var pspeed = Add<buttonPSpeed1> (Text ("PSPEED", -6, 0));
		pspeed.materials = Materials (); pspeed.teksti = pspeed.GetComponent<TextMesh> ();
		var espeed = Add<buttonESpeed1> (Text ("ESPEED", -2, 0));
		espeed.materials = Materials (); espeed.teksti = espeed.GetComponent<TextMesh> ();
		var friction = Add<buttonMenuFriction1> (Text ("FRICTION", 2, 0));
		friction.materials = Materials (); friction.teksti = friction.GetComponent<TextMesh> ();
		var sensitivity = Add<buttonMenuSensitivity> (Text ("TURNSPEED", 6, 0));
		sensitivity.materials = Materials (); sensitivity.teksti = sensitivity.GetComponent<TextMesh> ();
		Add<hitime> (Text ("HIGH-SCORE", 0, -4)).level = "mall";
		Add<showRank> (Text ("RANK", 0, -6));
		Make ("escape", Vector3.zero, typeof (escape));
		Make ("ads", Vector3.zero, typeof (AdTimeCheck));
	}

	static void Rate ()
	{
		GuiCamera ();
		var yes = Add<rate> (Text ("RATE", 0, 0, "RATE THE GAME?"));
		yes.materials = Materials ();
		Make ("escape", Vector3.zero, typeof (escapeGoTo));
	}

	static void Mall ()
	{
		var guiCam = GuiCamera ();
		var pauseCam = GuiCamera ("Pause Camera", 2000);
		var core = Make ("core", Vector3.zero, typeof (core));
		var pause = Add<pause> (core);
		pause.pauseCam = pauseCam.camera;
		pause.guiCam = guiCam.camera;
		Make ("_code", Vector3.zero, typeof (HS2));
		Add<timer> (Make ("timer", Vector3.zero)).disableIfPaused = true;
		Add<timeTextDynamic> (Text ("TIME", 0, 9));
		Add<timeTextStatic> (Text ("FINAL TIME", 0, 7));
		Add<restartGUIText> (Text ("RESTART TEXT", 0, 5, "TAP TO RESTART"));
		var gameOver = Text ("GAME OVER", 0, 3, "GAME OVER");
		Add<gameOverGUI> (gameOver);
		Add<manualRestart> (gameOver);
		// These names are the ones the "hold left|right" command looks up.
		Text ("buttonLeft", -12, -7);
		Text ("buttonRight", 12, -7);
		Add<buttonPause> (Text ("PAUSE", 12, 9, "II")).core = core;
		Add<buttonResume> (InPause (Text ("RESUME", 0, -2, "RESUME"))).core = core;
		// The button is placed at x 2000 directly, so it sits in the Pause Camera's view like the
		// RESUME text.
		var toTitle = Add<spriteButtonGoTo> (Make ("TITLE", new Vector3 (2000, -4, 0), typeof (SpriteRenderer), typeof (BoxCollider), typeof (TextMesh)));
		toTitle.GetComponent<TextMesh> ().text = "TITLE";
		toTitle.whereTo = "title";
		toTitle.frames = new Sprite[0];

		// The 1-unit-thick box centred at y -0.45 has its top at 0.05, just under the player
		// placed at y 0.5.
		var ground = Make ("Ground", new Vector3 (0, -0.45f, 0), typeof (BoxCollider));
		ground.layer = 8; ground.tag = "Ground";
		ground.GetComponent<BoxCollider> ().size = new Vector3 (400, 1, 400);

		var player = Make ("Player", new Vector3 (0, 0.5f, 0), typeof (MeshRenderer), typeof (Rigidbody), typeof (BoxCollider));
		player.tag = "Player";
		var skidRight = Make ("skidRight", player.transform.position, typeof (ParticleSystem));
		var skidLeft = Make ("skidLeft", player.transform.position, typeof (ParticleSystem));
		skidRight.transform.parent = player.transform;
		skidLeft.transform.parent = player.transform;
		var car = Add<carCtrl3> (player);
		car.skidRight = skidRight.GetComponent<ParticleSystem> ();
		car.skidLeft = skidLeft.GetComponent<ParticleSystem> ();
		car.crashedCar = Prefab<MeshRenderer> ("wreck").gameObject;
		car.exploPrefab = Prefab<ParticleSystem> ("explosion").gameObject;

		Police (new Vector3 (0, 0.5f, 60), car);
		// A second police car, built at the origin, is handed to Engine.Prefab and becomes the
		// spawner's vihu. The car at z 60 is the one placed in the scene.
		var policePrefab = Engine.Prefab (Police (Vector3.zero, car).gameObject);
		var point = Make ("spawn point", new Vector3 (60, 0.5f, 60));
		var spawner = Add<spawner> (Make ("spawner", Vector3.zero));
		spawner.vihu = policePrefab;
		spawner.spawnPoints = new[] { point.transform };
		// The spawner has a single spawn point, at (60, 0.5, 60), and a delay of 4.
		spawner.delay = 4;

		Add<newsText> (Text ("NEWS", 0, -9));
		Make ("store", Vector3.zero, typeof (soomlaInit));
	}
}
