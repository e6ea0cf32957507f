/*
 * Checks the player-name scripts through PlayerPrefs. The typing prompt stores its text under
 * PlayerName, and the name field mirrors that key in both directions. The name prompt hides once
 * NameEntered is set, the record texts show RecordName and PlayerName, and the randomize button
 * writes a new name.
 */
using UnityEngine;
using Xunit;

/// <summary>Player name.</summary>
public class NameTests : GameTest
{
	[Fact]
	public void PromptStoresTheTypedNameInPlainCapitals ()
	{
		Make ("prompt", typeof (enterNamePrompt));
		// The expected "JO_" shows how the text is normalised: the lowercase j is capitalised, ö
		// loses its mark, and ! becomes an underscore.
		Engine.Type ("jö!");
		Engine.Frame ();
		Assert.Equal ("JO_", PlayerPrefs.GetString ("PlayerName"));
		Assert.Contains ("Enter name:", Shown ());
	}

	[Fact]
	public void NameFieldAndPlayerNameStayEqual ()
	{
		var field = Get<enterName> (Make ("name", typeof (enterName)));
		Engine.Type ("ANNA");
		Engine.Frame ();
		Assert.Equal ("ANNA", PlayerPrefs.GetString ("PlayerName"));
		// Writing the pref directly shows that the field follows PlayerName on the next frame, not
		// only the other way round.
		PlayerPrefs.SetString ("PlayerName", "BOB");
		Engine.Frame ();
		Assert.Equal ("BOB", field.playerName);
		Assert.Contains ("BOB", Shown ());
	}

	[Fact]
	public void RandomNameAndTheNameTexts ()
	{
		PlayerPrefs.SetString ("RecordName", "ANNA");
		PlayerPrefs.SetString ("PlayerName", "BOB");
		var prompt = Make ("prompt", typeof (MeshRenderer), typeof (namePrompt));
		Make ("record", typeof (TextMesh), typeof (myNameIs));
		Make ("demoday", typeof (TextMesh), typeof (demodayRecord));
		Engine.Frame ();
		Assert.True (prompt.renderer.enabled);
		Assert.Contains ("ANNA", Shown ());
		Assert.Contains ("BOB NEW HIGHSCORE!", Shown ());
		// Once NameEntered is 1, the name prompt's renderer is off by the next frame.
		PlayerPrefs.SetInt ("NameEntered", 1);
		Engine.Frame ();
		Assert.False (prompt.renderer.enabled);
		Touch (Button<buttonRandomize> ().gameObject);
		Run (0.2f);
		// The randomized name is exactly twelve characters, each a digit or a capital letter.
		Assert.Matches ("^[0-9A-Z]{12}$", PlayerPrefs.GetString ("PlayerName"));
	}
}
