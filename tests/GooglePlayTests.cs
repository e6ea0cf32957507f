/*
 * Checks the Google Play layer against the in-memory social platform. Sign-in stores the player's
 * name, stored level times are reported and summed into the global board, ranks are fetched into
 * prefs, and achievements are unlocked by kills, crashes and score. Local seeds other players'
 * scores and records the leaderboard UI calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>Google Play sign-in, leaderboards and achievements, on the in-memory platform.</summary>
public class GooglePlayTests : GameTest
{
	/// <summary>
	/// The board names in the order the rank prefs are joined below, with global first.
	/// </summary>
	static readonly string[] Levels = { "global", "mall", "suburbia", "cemetery", "highway", "square" };

	[Fact]
	public void SumUpSignsInReportsTheBoardsAndFetchesTheRanks ()
	{
		// The three times sum to 80.75, which the global board holds as 80750, a thousand times
		// the seconds, just as mall's 10.5 becomes 10500.
		PlayerPrefs.SetFloat ("mall_time", 10.5f);
		PlayerPrefs.SetFloat ("suburbia_time", 20.25f);
		PlayerPrefs.SetFloat ("square_time", 50);
		Local.AddScore ("LEADERBOARD_ID_MALL", "BOB", 99000);
		Make ("sum", typeof (sumUpGlobalTime));
		Run (15);
		Assert.Equal (1, PlayerPrefs.GetInt ("Registered"));
		Assert.Equal (Social.localUser.userName, PlayerPrefs.GetString ("RecordName"));
		Assert.Equal (80.75f, PlayerPrefs.GetFloat ("global_time"));
		string me = Social.localUser.id;
		// The expected listing is the header, the auth line, then the entries in score order, with
		// BOB's 99000 ahead of the player's 10500.
		string mall = "LEADERBOARD_ID_MALL:\nauth ok\nBOB - 99000\n" + me + " - 10500\n";
		Assert.Equal (mall, GooglePlaySingleton.Instance.LoadScores2 ("LEADERBOARD_ID_MALL"));
		Assert.Equal (mall, GooglePlaySingleton.scoret);
		Assert.Contains (me + " - 80750", GooglePlaySingleton.Instance.LoadScores2 ("LEADERBOARD_ID_GLOBAL"));
		// Only the mall board has another entry above the player, so mall alone ranks #2.
		Assert.Equal ("#1 #2 #1 #1 #1 #1", string.Join (" ", Levels.Select (l => PlayerPrefs.GetString (l + "_rank"))));
		Assert.Equal (10.5f, PlayerPrefs.GetFloat ("mall_gc_time"));

		// Touching the button must record a UI call for the mall board.
		var button = Button<viewLeaderboard> ();
		Touch (button.gameObject);
		Run (0.2f);
		Assert.Equal ("LEADERBOARD_ID_MALL", Local.UICalls.Last ());
	}

	/// <summary>
	/// Gives each car throwaway prefabs for its crashedCar and exploPrefab fields, set through
	/// reflection so one helper serves both car types.
	/// </summary>
	static void Car<T> () where T : MonoBehaviour
	{
		var car = Make (typeof (T).Name, typeof (Rigidbody), typeof (BoxCollider), typeof (T));
		foreach (var f in new[] { "crashedCar", "exploPrefab" })
			typeof (T).GetField (f).SetValue (car.GetComponent<T> (), Engine.Prefab (new GameObject (f)));
	}

	[Fact]
	public void ZombieKillsAndCrashesReportTheirAchievements ()
	{
		// 99 stored kills plus one zombie score reaches 100 kills. The wall, the cars in the mall
		// scene, a score of 6 and a time of 95 set up the other achievements.
		PlayerPrefs.SetInt ("ZombieKillCount", 99);
		Score.ZombieScore (1);
		Engine.LoadScene ("mall");
		Make ("wall", typeof (BoxCollider));
		Car<carCtrl2> ();
		Car<carSimple> ();
		Score.score = 6;
		Score.time = 95;
		Run (0.1f);
		IAchievement[] done = null;
		// The completed ids are sorted ordinally, so the check doesn't depend on the order they
		// were reported.
		Social.LoadAchievements (list => done = list);
		Assert.Equal (new[] { "ACHIEVEMENT_ID_02", "ACHIEVEMENT_ID_08", "ACHIEVEMENT_ID_KILLS_100", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_4" },
			done.Where (a => a.completed).Select (a => a.id).OrderBy (id => id, System.StringComparer.Ordinal));
	}

	[Fact]
	public void AUserSignedInBeforeTheStartKeepsTheirName ()
	{
		// Signing in before the singleton is first used must still mark the user registered under
		// their platform name.
		Social.localUser.Authenticate (null);
		Assert.NotNull (GooglePlaySingleton.Instance);
		Assert.Equal (1, PlayerPrefs.GetInt ("Registered"));
		Assert.NotEmpty (PlayerPrefs.GetString ("RecordName"));
		Assert.Equal (Social.localUser.userName, PlayerPrefs.GetString ("RecordName"));
	}

	[Fact]
	public void ABoardWithoutThePlayersScoreRanksNA ()
	{
		// With only BOB on the global board the player has no rank, stored as #N/A, and lb_helper
		// is set to 1.
		Local.AddScore ("LEADERBOARD_ID_GLOBAL", "BOB", 5000);
		GooglePlaySingleton.Instance.Fetch ();
		Assert.Equal ("#N/A", PlayerPrefs.GetString ("global_rank"));
		Assert.Equal (1, PlayerPrefs.GetInt ("lb_helper"));
	}
}
