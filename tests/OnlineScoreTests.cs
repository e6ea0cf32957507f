/*
 * Runs the game's leaderboard scripts against the score server. Each test seeds scores with direct
 * requests or PlayerPrefs, then builds scripts that post, rank and list times. Coroutines run
 * under Run, and their results are read from public string fields or from the shown texts. The
 * tests cover the crash that posts a record, the ranked lists and texts under HSCtrlLite, a global
 * rank by the sum of level times, the level-folder controllers, and the case with no server.
 */
using System;
using System.Linq;
using ScoreServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>The game's own online leaderboard, against the score server stand-in.</summary>
public class OnlineScoreTests : OnlineTest
{
	/// <summary>
	/// Every test starts with ANNA as the stored record name, which the rank texts look up.
	/// </summary>
	public OnlineScoreTests ()
	{
		PlayerPrefs.SetString ("RecordName", "ANNA");
	}

	/// <summary>
	/// Seeds the server by answering a request path directly; the returned status is ignored.
	/// </summary>
	void Post (string file, string query) { int status; server.Answer ("/scoreServer/" + file + "?" + query, out status); }

	// A text under the object that holds HSCtrlLite, as the leaderboard page holds them.
	static T Child<T> (GameObject parent) where T : Component
	{
		var go = new GameObject (typeof (T).Name);
		go.transform.parent = parent.transform;
		// The TextMesh is added before T, so the script's object already holds the text it writes
		// to.
		go.AddComponent<TextMesh> ();
		return go.AddComponent<T> ();
	}

	[Fact]
	public void ARecordCrashIsPostedRankedAndShownOnline ()
	{
		// BOB's 120 s is later shown as 02:00.00, ahead of ANNA's 95.5 s.
		Post ("pako/post.php", "username=BOB&level=mall_time&time=120");
		PlayerPrefs.SetInt ("Registered", 1);
		PlayerPrefs.SetString ("Password", "pw");
		PlayerPrefs.SetFloat ("global_time", 95.5f);
		// The mall scene rebuilds "_code" with HS2 on each load, which the later Find relies on.
		Engine.AddScene (1, "mall", () => Make ("_code", typeof (HS2)));
		Engine.LoadScene ("mall");
		Make ("wall", typeof (BoxCollider));
		var car = Make ("Player", typeof (Rigidbody), typeof (BoxCollider)).AddComponent<carCtrl3> ();
		car.skidLeft = Make ("skid", typeof (ParticleSystem)).GetComponent<ParticleSystem> ();
		car.skidRight = Make ("skid", typeof (ParticleSystem)).GetComponent<ParticleSystem> ();
		car.crashedCar = Engine.Prefab (new GameObject ("wreck"));
		car.exploPrefab = Engine.Prefab (new GameObject ("explosion"));
		// With the car touching the wall, the crash within 0.1 s posts the stored time, sets
		// Posted to 1, and records these score and time values in that order.
		Score.score = 7;
		Score.time = 95.5f;
		Run (0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Posted"));
		Assert.Equal ("mall_score 7, mall_time 95.5", string.Join (", ", GA.Events.Select (e => e.Name + " " + e.Value)));

		// The reloaded level's HS2 ranks the stored time behind BOB's and reads the lists.
		Run (3);
		var hs = Get<HS2> (GameObject.Find ("_code"));
		hs.StartCoroutine (hs.getScores ());
		hs.StartCoroutine (hs.getNames ());
		hs.StartCoroutine (hs.getTimes ());
		Run (0.1f);
		// Rank 2 follows from the list order: 120 s sorts above 95.5 s, so the longer time ranks
		// first.
		Assert.Equal ("2", hs.rank);
		Assert.Equal ("BOB 02:00.00\nANNA 01:35.50", hs.myText);
		Assert.Equal ("BOB\nANNA", hs.names);
		Assert.Equal ("02:00.00\n01:35.50", hs.times);

		var online = Make ("online", typeof (HSCtrlLite));
		var list = Child<onlineScores> (online);
		Child<onlineRank> (online);
		Child<onlineGlobalRank> (online);
		// Until the first fetch answers, the list text starts with "...".
		Assert.StartsWith ("...", Get<TextMesh> (list.gameObject).text);
		Run (0.1f);
		Assert.Contains ("BOB 02:00.00\nANNA 01:35.50", Shown ());
		// onlineRank shows the level rank as "WORLD RANK 2", and onlineGlobalRank shows "Rank #2".
		Assert.Contains ("WORLD RANK 2", Shown ());
		Assert.Contains ("Rank #2", Shown ());
	}

	[Fact]
	public void TheGlobalRankGoesByTheSumOfTheLevelTimes ()
	{
		// Totals: ANNA has mall 100 plus square 100, making 200. BOB has mall 150 plus 20 posted
		// through the suburbia controller, making 170.
		var hs = Get<HS2> (Make ("_code", typeof (HS2)));
		hs.StartCoroutine (hs.postScore ("ANNA", "pw", "mall_time", 100));
		hs.StartCoroutine (hs.postScore ("ANNA", "pw", "square_time", 100));
		hs.StartCoroutine (hs.postScore ("BOB", "pw", "mall_time", 150));
		// Loading suburbia first makes HSController post BOB's 20 to that level.
		Engine.LoadScene ("suburbia");
		var folder = Get<HSController> (Make ("hs", typeof (HSController)));
		folder.StartCoroutine (folder.postScore ("BOB", 20));
		Run (0.1f);
		var online = Make ("online", typeof (HSCtrlLite));
		PlayerPrefs.SetFloat ("global_time", 200);
		var anna = Child<onlineGlobalRank> (online);
		Run (0.1f);
		// The second rank text is made after RecordName becomes BOB, so it ranks BOB's 170 against
		// ANNA's 200.
		PlayerPrefs.SetString ("RecordName", "BOB");
		PlayerPrefs.SetFloat ("global_time", 170);
		var bob = Child<onlineGlobalRank> (online);
		Run (0.1f);
		Assert.Equal ("Rank #1", Get<TextMesh> (anna.gameObject).text);
		Assert.Equal ("Rank #2", Get<TextMesh> (bob.gameObject).text);
		// The rank is fetched again every updateFrequency seconds.
		PlayerPrefs.SetFloat ("global_time", 250);
		// After 2.1 s, BOB's text is fetched again with a total of 250, which now beats 200.
		Run (2.1f);
		Assert.Equal ("Rank #1", Get<TextMesh> (bob.gameObject).text);
	}

	[Fact]
	public void TheLevelFolderControllersPostThereAndRankTheStoredTime ()
	{
		Post ("suburbia/addscore.php", "name=BOB&score=120");
		PlayerPrefs.SetFloat ("suburbia_time", 95.5f);
		Engine.LoadScene ("suburbia");
		var one = Get<HSController> (Make ("hs", typeof (HSController)));
		var two = Get<HSController1> (Make ("hs1", typeof (HSController1)));
		Run (0.1f);
		// Both controllers rank the stored 95.5 s behind BOB's 120 s on the suburbia list.
		Assert.Equal ("2 2", one.rank + " " + two.rank);
		Assert.Equal ("BOB", two.names);
		one.StartCoroutine (one.postScore ("ANNA", 130));
		Run (0.1f);
		two.StartCoroutine (two.getScores ());
		Run (0.1f);
		// ANNA's 130 s now heads the list above BOB's 120 s.
		Assert.Equal ("ANNA 02:10.00\nBOB 02:00.00", two.myText);
	}

	[Fact]
	public void NoRankBelowTheMinimumTimeAndNothingPostedWithoutServer ()
	{
		// With a stored mall time of only 9.5 s, the text is only expected to keep its label.
		PlayerPrefs.SetFloat ("mall_time", 9.5f);
		Child<onlineRank> (Make ("online", typeof (HSCtrlLite)));
		Run (0.1f);
		Assert.Contains ("WORLD RANK ", Shown ());

		// Clearing WWW_PROXY cuts the requests off from the server, so the post leaves Posted at 0
		// and the rank stays empty.
		Environment.SetEnvironmentVariable ("WWW_PROXY", null);
		PlayerPrefs.SetInt ("Posted", 0);
		var hs = Get<HS2> (Make ("_code", typeof (HS2)));
		hs.StartCoroutine (hs.postScore ("ANNA", "pw", "mall_time", 95.5f));
		hs.StartCoroutine (hs.checkRank ("ANNA", 95.5f));
		Run (0.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("Posted"));
		Assert.Equal ("", hs.rank);
	}
}
