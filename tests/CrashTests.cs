/*
 * Builds a mall level in code around a chosen car control type, runs frames until Score.gameOver
 * and checks what the crash leaves behind: the best time and score in PlayerPrefs, the wreck
 * counter, the analytics event, the wreck and explosion, the hidden HUD, the camera zoom and the
 * restart that reloads the level.
 */
using UnityEngine;
using Xunit;

/// <summary>Crash, records and restart.</summary>
public class CrashTests : GameTest
{
	static GameObject At (string name, Vector3 at, params System.Type[] types)
	{
		var go = Make (name, types);
		go.transform.position = at;
		return go;
	}

	/// <summary>The level's scene: ground, _code, core, the player car, an enemy ahead, the game-over GUI.</summary>
	static void Level<T> () where T : MonoBehaviour
	{
		var ground = At ("Ground", new Vector3 (0, -0.5f, 0), typeof (BoxCollider));
		ground.layer = 8;
		ground.tag = "Ground";
		ground.transform.localScale = new Vector3 (100, 1, 100);
		Make ("_code", typeof (HS2));
		Make ("core", typeof (core));
		var car = At ("Player", new Vector3 (0, 0.5f, 0), typeof (Rigidbody), typeof (BoxCollider));
		car.tag = "Player";
		var ctrl = car.AddComponent<T> ();
		// Each part gets a renderer and a particle system; reflection stores the particle system
		// in T's field of that name, and ?. skips any part T has no field for.
		foreach (var part in new[] { "body", "skidRight", "skidLeft" }) {
			var child = At (part, car.transform.position, typeof (MeshRenderer), typeof (ParticleSystem));
			child.transform.parent = car.transform;
			typeof (T).GetField (part)?.SetValue (ctrl, child.GetComponent<ParticleSystem> ());
		}
		// These two lines use no ?., so every T passed in must declare both fields; otherwise
		// SetValue is called on null and the test throws.
		typeof (T).GetField ("crashedCar").SetValue (ctrl, Engine.Prefab (Make ("wreck")));
		typeof (T).GetField ("exploPrefab").SetValue (ctrl, Engine.Prefab (Make ("explo")));
		At ("enemy", new Vector3 (0, 0.5f, 2.5f), typeof (BoxCollider)).tag = "Enemy";
		Make ("restart", typeof (MeshRenderer), typeof (TextMesh), typeof (restartGUIText)).GetComponent<TextMesh> ().text = "RESTART";
		Make ("restartSprite", typeof (SpriteRenderer), typeof (restartGUISprite)).GetComponent<restartGUISprite> ().frames = new Sprite[0];
		At ("gameOver", new Vector3 (0, 50, 0), typeof (MeshRenderer), typeof (BoxCollider), typeof (gameOverGUI));
		Make ("hud", typeof (MeshRenderer), typeof (gameOverHide));
		At ("pauseButton", new Vector3 (0, 60, 0), typeof (BoxCollider), typeof (gameOverDestroy));
		Make ("Main Camera", typeof (Camera), typeof (cameraZoom), typeof (follower)).camera.orthographicSize = 10;
	}

	/// <summary>
	/// Steps one frame at a time until Score.gameOver, for at most 600 frames, then fails the test
	/// if the game never ended.
	/// </summary>
	static void DriveUntilGameOver ()
	{
		for (int i = 0; i < 600 && !Score.gameOver; i++) Engine.Frame ();
		Assert.True (Score.gameOver);
	}

	[Fact]
	public void DrivingIntoAnEnemyCrashesKeepsTheRecordAndReloadsTheLevel ()
	{
		PlayerPrefs.SetInt ("Registered", 1);
		PlayerPrefs.SetFloat ("mall_time", 10);
		PlayerPrefs.SetInt ("mall_score", 2);
		PlayerPrefs.SetInt ("WreckedCarCount", 4);
		Engine.AddScene (1, "mall", Level<carCtrl3>);
		Engine.LoadScene ("mall");
		// The stored bests are 10 s and 2; this run's 20 s and 3 beat both, so the crash should
		// overwrite them and set newRecord.
		Score.time = 20;
		Score.score = 3;
		var car = GameObject.Find ("Player");
		var cam = GameObject.Find ("Main Camera");
		DriveUntilGameOver ();
		Assert.Equal (20f, PlayerPrefs.GetFloat ("mall_time"));
		Assert.Equal (3, PlayerPrefs.GetInt ("mall_score"));
		Assert.Equal (7, PlayerPrefs.GetInt ("WreckedCarCount"));
		Assert.True (Score.newRecord);
		Assert.Contains (GA.Events, e => e.Name == "mall_time" && e.Value == 20);
		Assert.True (GameObject.Find ("wreck(Clone)") && GameObject.Find ("explo(Clone)") && GameObject.Find ("skidLeft"));
		Assert.Null (GameObject.Find ("body"));
		Engine.Frame ();
		Assert.False (GameObject.Find ("hud").renderer.enabled || GameObject.Find ("pauseButton").collider.enabled);
		Vector3 camAt = cam.transform.position;
		// The car is moved after the crash so that the next check shows the camera no longer
		// follows it.
		car.transform.position += Vector3.right;
		Run (1.5f);
		Assert.Equal (camAt, cam.transform.position);
		Assert.InRange (cam.camera.orthographicSize, 12, 16);
		Assert.DoesNotContain ("RESTART", Shown ());
		Run (0.2f);
		Assert.True (Score.restart);
		Assert.Contains ("RESTART", Shown ());
		Assert.True (GameObject.Find ("restartSprite").renderer.enabled && GameObject.Find ("gameOver").renderer.enabled);
		// The car survives until about 2.8 s after the crash frame and is gone by 3 s, when the
		// level has reloaded and both flags are clear.
		Run (1.1f);
		Assert.True (car);
		Run (0.2f);
		Assert.False (car);
		Assert.False (Score.restart || Score.gameOver);
	}

	[Fact]
	public void FallingOffTheLevelCrashes ()
	{
		Level<carCtrl3> ();
		GameObject.Find ("Player").transform.position = new Vector3 (0, -6, 0);
		Run (0.1f);
		Assert.True (Score.gameOver);
	}

	[Fact]
	public void ASlowerRunKeepsTheRecordAndTheRestartButtonReloads ()
	{
		PlayerPrefs.SetFloat ("mall_time", 30);
		Engine.AddScene (1, "mall", Level<carCtrl2>);
		Engine.LoadScene ("mall");
		Score.time = 20;
		var car = GameObject.Find ("Player");
		// A stored best of 30 s beats this run's 20, so nothing is saved and neither the record
		// nor the share screen is set.
		DriveUntilGameOver ();
		Assert.Equal (30f, PlayerPrefs.GetFloat ("mall_time"));
		Assert.False (Score.newRecord || Score.shareScreen);
		Touch (At ("restartButton", new Vector3 (5, 5, 0), typeof (BoxCollider), typeof (manualRestart)));
		Assert.Contains ("RESTARTING...", Shown ());
		Run (0.2f);
		Assert.False (car || Score.manualRestart);
		Score.time = 31;
		DriveUntilGameOver ();
		Assert.Equal (31f, PlayerPrefs.GetFloat ("mall_time"));
		Assert.True (Score.newRecord && Score.shareScreen);
	}
}
