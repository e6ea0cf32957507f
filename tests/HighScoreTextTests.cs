/*
 * Checks the text components that show stored records and the rotating news line, each built by
 * Text as a TextMesh carrying its script. Times are stored in seconds and shown as minutes,
 * seconds and hundredths: 83.456 becomes 01:23.46 and 200 becomes 03:20.00. The ticker tests
 * advance simulated time in fixed steps and read the text after each step.
 */
using UnityEngine;
using Xunit;

/// <summary>Local high-score texts and the news ticker.</summary>
public class HighScoreTextTests : GameTest
{
	/// <summary>
	/// MeshRenderer and TextMesh are added before the script, so both already exist when the script
	/// is added.
	/// </summary>
	static TextMesh Text<T> (string name = "text") where T : MonoBehaviour
	{
		return Make (name, typeof (MeshRenderer), typeof (TextMesh), typeof (T)).GetComponent<TextMesh> ();
	}

	[Fact]
	public void TheTextsShowTheStoredRecordsOfTheLevel ()
	{
		Engine.LoadScene ("mall");
		PlayerPrefs.SetFloat ("mall_time", 83.456f);
		PlayerPrefs.SetFloat ("global_time", 200);
		PlayerPrefs.SetString ("RecordName", "ANNA");
		PlayerPrefs.SetInt ("Score", 42);
		// Each text takes its level from the loaded scene, mall, unless its level field is set, as
		// it is here for global.
		var hi = Text<hitime> ();
		var local = Text<hitimeLocal> ();
		var global = Text<hitimeLocal> ();
		global.GetComponent<hitimeLocal> ().level = "global";
		var name = Text<showName> ();
		var rank = Text<showRank> ();
		var level = Text<levelname> ();
		var score = Text<hiscore> ();
		// The shadow must copy the text of the hitime text it refers to.
		var shadow = Make ("shadow", typeof (TextMesh)).AddComponent<textmeshShadow> ();
		shadow.referText = hi;
		Run (0.2f);
		Assert.Equal ("HIGH-SCORE 01:23.46", hi.text);
		Assert.Equal ("01:23.46", PlayerPrefs.GetString ("mall_niceTime"));
		Assert.Equal ("LEVEL HIGH-SCORE\nANNA - 01:23.46", local.text);
		Assert.Equal ("GLOBAL HIGH-SCORE\nANNA - 03:20.00", global.text);
		Assert.Equal ("ANNA - 01:23.46", name.text);
		// No rank is stored, so the rank text shows N/A.
		Assert.Equal ("WORLD RANK: N/A", rank.text);
		Assert.Equal ("mall", level.text);
		Assert.Equal ("HI-SCORE: 42", score.text);
		Assert.Equal ("HIGH-SCORE 01:23.46", shadow.teksti.text);
	}

	[Fact]
	public void TheNewsTickerShowsTheLevelsLinesWithTheLiveCount ()
	{
		Engine.LoadScene ("suburbia");
		PlayerPrefs.SetString ("RecordName", "ANNA");
		Score.score = 2;
		var news = Text<newsText> ();
		// In suburbia the ticker changes line every 10 s. The count line follows Score.score
		// within a frame, showing 2 and then 5.
		Run (0.5f);
		Assert.Equal ("MUSCLE CAR FLEES POLICE AT SUBURBAN NEIGHBORHOODS!", news.text);
		Run (10);
		Assert.Equal ("STILL CHASING HIM, 2 POLICE CARS WRECKED...", news.text);
		Score.score = 5;
		Engine.Frame ();
		Assert.Equal ("STILL CHASING HIM, 5 POLICE CARS WRECKED...", news.text);
		Run (10);
		Assert.Equal ("DRIVER HAS BEEN RECOGNIZED AS ANNA. GET HIM!", news.text);
		Run (10);
		Assert.Equal ("STILL CHASING HIM, 5 POLICE CARS WRECKED...", news.text);
		Run (10);
		Assert.Equal ("MUSCLE CAR FLEES POLICE AT SUBURBAN NEIGHBORHOODS!", news.text);
	}

	[Fact]
	public void WithThePlayersNameTheTickerKeepsTheirHeadline ()
	{
		Engine.LoadScene ("mall");
		PlayerPrefs.SetString ("RecordName", "ANNA");
		var own = Make ("own", typeof (TextMesh), typeof (newsText)).GetComponent<newsText> ();
		own.usePlayerName = true;
		var filled = Make ("filled", typeof (TextMesh), typeof (newsText)).GetComponent<newsText> ();
		filled.usePlayerName = true;
		filled.news = new[] { "OLD NEWS", "", "MORE NEWS" };
		Engine.Frame ();
		// With usePlayerName, both the default list and a filled list show the player's headline
		// first. After 20.1 s the filled list shows MORE NEWS, and no exception is recorded.
		Assert.Equal ("ANNA CAUSES HAVOC AT NEARBY MALL!", own.teksti.text);
		Assert.Equal ("ANNA CAUSES HAVOC AT NEARBY MALL!", filled.teksti.text);
		Run (20.1f);
		Assert.Equal ("MORE NEWS", filled.teksti.text);
		Assert.Empty (Engine.Exceptions);
	}
}
