/*
 * Checks the splash scene's first-launch path: seeding default prefs, moving to title or rate
 * after a delay, and copying the player name. SplashScene builds the splash scene's two objects
 * and is registered as scene 0, so loading splash by name rebuilds them.
 */
using UnityEngine;
using Xunit;

/// <summary>First launch and splash.</summary>
public class LaunchTests : GameTest
{
	static void SplashScene () { Make ("splash", typeof (splashScreen)); Make ("music", typeof (dontDestroy)); }

	[Fact]
	public void FirstLaunchSeedsThePrefsAndGoesToTheTitleAfterTheDelay ()
	{
		// The scene is still splash at 1.5 s and is title by 1.7 s.
		Engine.AddScene (0, "splash", SplashScene);
		Engine.LoadScene ("splash");
		Run (1.5f);
		Assert.Equal ("splash", Application.loadedLevelName);
		Run (0.2f);
		Assert.Equal ("title", Application.loadedLevelName);
		Assert.Equal (1f, PlayerPrefs.GetFloat ("MusicVolume"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("SFXVolume"));
		Assert.True (PlayerPrefs.HasKey ("Score"));
		Assert.Equal (3, PlayerPrefs.GetInt ("NagTime"));
		// Five steps of the 0..3 launch counter from 0.
		Assert.Equal (1, PlayerPrefs.GetInt ("StartNumber"));
		Assert.Equal ("", PlayerPrefs.GetString ("PlayerName", null));
		Assert.Equal ("", PlayerPrefs.GetString ("RecordName", null));
		// The kept object lived through the load and leaves on the title.
		Run (0.1f);
		Assert.Null (GameObject.Find ("music"));
	}

	[Fact]
	public void TheLaunchThatBringsTheCounterToThreeGoesToRate ()
	{
		// Starting from 2, this launch brings the counter to 3, so it goes to rate instead of
		// title.
		PlayerPrefs.SetInt ("StartNumber", 2);
		Engine.AddScene (0, "splash", SplashScene);
		Engine.LoadScene ("splash");
		Run (2);
		Assert.Equal ("rate", Application.loadedLevelName);
	}

	[Fact]
	public void NameCheckSeedsTheRecordNameFromThePlayerName ()
	{
		PlayerPrefs.SetString ("PlayerName", "ANNA");
		Make ("check", typeof (nameCheck));
		Assert.Equal ("ANNA", PlayerPrefs.GetString ("RecordName"));
		// With no PlayerName stored, nameCheck writes the default text as the record name.
		PlayerPrefs.DeleteAll ();
		Make ("check", typeof (nameCheck));
		Assert.Equal ("Player name", PlayerPrefs.GetString ("RecordName"));
	}
}
