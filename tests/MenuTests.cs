/*
 * Checks the title menu's scrolling between its z stops, the start buttons that save defaults and
 * load a level, and the components that change scene or quit. Buttons are touched through
 * GameTest's Touch, which taps the object's screen point through the GUI camera and runs two
 * frames. Most touches are followed by a further 0.2 s run before the checks.
 */
using UnityEngine;
using Xunit;

/// <summary>Title menu pages, scene buttons and quit.</summary>
public class MenuTests : GameTest
{
	/// <summary>The menu as the scene loads it: its stops are set before its Awake.</summary>
	static menuScroll Menu ()
	{
		var go = new GameObject ("target");
		go.SetActive (false);
		// Four stops at z 0, 10, 20 and 30. The menu must start on the second stop, z 10.
		go.AddComponent<menuScroll> ().targets = new[] { 0f, 10, 20, 30 };
		go.SetActive (true);
		return go.GetComponent<menuScroll> ();
	}

	static void Key (string key, float seconds) { Engine.PressKey (key); Run (seconds); }

	[Fact]
	public void MenuStartsAtItsPageAndScrollsByButtonAndKeys ()
	{
		var menu = Menu ();
		Assert.Equal (10f, menu.transform.position.z);
		// A touch dims the button text to grey at half alpha, and it is white again after 0.15 s.
		// The same touch moves the menu forward to z 20.
		var forward = Button<menuButton> ();
		Touch (forward.gameObject);
		Assert.Equal (new Color (0.7f, 0.7f, 0.7f, 0.5f), forward.thisText.color);
		Run (0.15f);
		Assert.Equal (Color.white, forward.thisText.color);
		Key ("2", 1); // inside the 0.4 s lockout after Forward: ignored
		Assert.Equal (20f, menu.transform.position.z, 3);
		Key ("1", 1.1f);
		Assert.Equal (10f, menu.transform.position.z, 3);
		Key ("2", 1.1f);
		Assert.Equal (20f, menu.transform.position.z, 3);
		// With a kustomize object present, a newly made menu starts on the first stop, z 0.
		Make ("kustomize", typeof (kustomize));
		Engine.Frame ();
		Assert.Equal (0f, Menu ().transform.position.z);
	}

	[Fact]
	public void StartButtonsSaveTheirDefaultsAndLoadTheLevel ()
	{
		// buttonStart loads scene 2, registered here as game, while buttonStartNew loads mall and
		// shows LOADING.
		Engine.AddScene (2, "game", () => { });
		PlayerPrefs.SetFloat ("ESpeed", 5);
		PlayerPrefs.SetString ("PlayerName", "ANNA");
		var text = Get<TextMesh> (Button<buttonStartNew> ().gameObject);
		Touch (text.gameObject);
		Run (0.2f);
		Assert.Equal ("LOADING", text.text);
		Assert.True (Mainos.interstitial.IsLoaded ());
		Assert.Equal ("mall", Application.loadedLevelName);
		Assert.Equal ("mall", PlayerPrefs.GetString ("Levelname"));
		// The stored ESpeed of 5 is overwritten with 19, and the record name is copied from
		// PlayerName.
		Assert.Equal (19f, PlayerPrefs.GetFloat ("ESpeed"));
		Assert.Equal ("ANNA", PlayerPrefs.GetString ("RecordName"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("SFXVolume"));
		// With the prefs emptied, buttonStart writes its own defaults: ESpeed 20, PSpeed 5.5 and
		// music volume 1.
		PlayerPrefs.DeleteAll ();
		Touch (Button<buttonStart> ().gameObject);
		Run (0.2f);
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.Equal (20f, PlayerPrefs.GetFloat ("ESpeed"));
		Assert.Equal (5.5f, PlayerPrefs.GetFloat ("PSpeed"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("MusicVolume"));
	}

	[Fact]
	public void RestartGoToEscapeAndDelayedLoadChangeTheScene ()
	{
		int builds = 0;
		// Counts builds of the mall scene: loading it counts one, the restart a second, and the
		// delayed loadScene a third.
		Engine.AddScene (3, "mall", () => builds++);
		Engine.LoadScene ("mall");
		Touch (Button<buttonRestart> ().gameObject);
		Run (0.2f);
		Assert.Equal (2, builds);
		// Once touched, the goTo button shows its second frame and loads the game scene.
		var goTo = Make ("goTo", typeof (SpriteRenderer), typeof (BoxCollider)).AddComponent<spriteButtonGoTo> ();
		goTo.frames = new[] { new Sprite (), new Sprite () };
		var sprite = Get<SpriteRenderer> (goTo.gameObject);
		Touch (goTo.gameObject);
		Run (0.2f);
		Assert.Same (goTo.frames[1], sprite.sprite);
		Assert.Equal ("game", Application.loadedLevelName);
		Make ("back", typeof (escapeGoTo));
		Key ("escape", 0.1f);
		Assert.Equal ("title", Application.loadedLevelName);
		// loadScene waits more than 1.5 s and at most 1.7 s before it loads mall.
		Make ("splash", typeof (loadScene)).GetComponent<loadScene> ().whereTo = "mall";
		Run (1.5f);
		Assert.Equal ("title", Application.loadedLevelName);
		Run (0.2f);
		Assert.Equal (3, builds);
	}

	[Fact]
	public void EscapeAndTheQuitButtonQuit ()
	{
		Make ("escape", typeof (escape));
		Key ("escape", 0.1f);
		Assert.True (Engine.QuitRequested);
		Engine.QuitRequested = false;
		// The quit button doesn't quit during the touch's two frames, but it has quit 0.2 s later.
		Touch (Button<buttonQuit> ().gameObject);
		Assert.False (Engine.QuitRequested);
		Run (0.2f);
		Assert.True (Engine.QuitRequested);
	}
}
