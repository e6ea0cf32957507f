/*
 * Runs registration from the name scene's OK button against the score server. The Register helper
 * stores a name, loads the scene, presses the button and returns the guide text. The asserts check
 * the flags and scene change that follow. A known name gets its posted times back into
 * PlayerPrefs. A taken name keeps the player in the name scene, and with no server the game moves
 * on to the title after a delay.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Online registration, against the score server stand-in.</summary>
public class RegistrationTests : OnlineTest
{
	// The name scene's OK button: buttonNamePrompt with register and its guide text.
	static register NameScene ()
	{
		// The button is inactive while register is added and its guide is set, so the script only
		// wakes once guide is present.
		var button = Button<buttonNamePrompt> ();
		button.gameObject.SetActive (false);
		var reg = button.gameObject.AddComponent<register> ();
		reg.guide = Make ("guide", typeof (TextMesh)).GetComponent<TextMesh> ();
		button.gameObject.SetActive (true);
		return reg;
	}

	static string Register (string name)
	{
		PlayerPrefs.SetString ("PlayerName", name);
		Engine.LoadScene ("name");
		var reg = NameScene ();
		Touch (reg.gameObject);
		// 0.5 s is long enough for the request to answer and the guide text to change.
		Run (0.5f);
		return reg.guide.text;
	}

	[Fact]
	public void ANewNameIsCreatedAndAKnownOneGetsItsTimesBack ()
	{
		// A new name sets NameEntered, Registered and RecordName, and moves to the title scene.
		Assert.Equal ("user created.", Register ("ANNA"));
		Assert.Equal (1, PlayerPrefs.GetInt ("NameEntered"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Registered"));
		Assert.Equal ("ANNA", PlayerPrefs.GetString ("RecordName"));
		Assert.Equal ("title", Application.loadedLevelName);

		int status;
		server.Answer ("/scoreServer/pako/post.php?username=ANNA&level=mall_time&time=83.46", out status);
		server.Answer ("/scoreServer/pako/post.php?username=ANNA&level=square_time&time=17.04", out status);
		// With local prefs wiped, the mall and square times come back from the server. global_time
		// is their sum: 83.46 + 17.04 = 100.5.
		PlayerPrefs.DeleteAll ();
		Assert.Equal ("welcome back.", Register ("ANNA"));
		Assert.Equal (83.46f, PlayerPrefs.GetFloat ("mall_time"), 3);
		Assert.Equal (100.5f, PlayerPrefs.GetFloat ("global_time"), 3);
		Assert.True (PlayerPrefs.HasKey ("square_time"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Registered"));
		Assert.Equal ("title", Application.loadedLevelName);
	}

	[Fact]
	public void ATakenNameStaysAndNoServerGoesOnOfflineAfterAWhile ()
	{
		int status;
		// BOB is already registered with another password, so registering BOB fails and the player
		// stays in the name scene.
		server.Answer ("/scoreServer/pako/reg.php?username=BOB&password=other", out status);
		Assert.NotEqual ("user created.", Register ("BOB"));
		Run (3);
		Assert.Equal ("name", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("Registered"));

		Environment.SetEnvironmentVariable ("WWW_PROXY", null);
		Assert.Equal ("no internet connection.\nno hiscores will be posted.", Register ("ANNA"));
		// Counted from the touch, the title loads after 2.0 s but by 2.4 s.
		Run (1.5f);
		Assert.Equal ("name", Application.loadedLevelName);
		Run (0.4f);
		Assert.Equal ("title", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("Registered"));
	}
}
