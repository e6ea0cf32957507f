/*
 * Checks pausing and the level start. Escape pauses the game through core and pause: time stops,
 * the pause camera is switched on and the GUI camera off, and the resume button undoes all three.
 * A newly made core clears the restart flag and the enemy and zombie counters on its first frame.
 */
using UnityEngine;
using Xunit;

/// <summary>Pause, and the level's core.</summary>
public class PauseTests : GameTest
{
	[Fact]
	public void EscapePausesAndTheResumeButtonResumes ()
	{
		GameObject core = null, pauseCam = null, guiCam = null;
		// The scene is built in one closure, so the resume button's core link is set together with
		// the cameras.
		Engine.Build (() => {
			core = Make ("core", typeof (core), typeof (pause));
			pauseCam = Make ("pause camera", typeof (Camera));
			guiCam = Make ("gui camera", typeof (Camera));
			Get<pause> (core).pauseCam = pauseCam.camera;
			Get<pause> (core).guiCam = guiCam.camera;
			Button<buttonResume> ().core = core;
		});
		var resume = GameObject.Find ("buttonResume");
		Engine.PressKey ("escape");
		Engine.Frame ();
		Assert.True (global::core.isPaused);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (pauseCam.camera.enabled);
		Assert.False (guiCam.camera.enabled);
		// Touching resume is expected to restore the state at once, without a further frame.
		Touch (resume);
		Assert.False (global::core.isPaused);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (pauseCam.camera.enabled);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void ANewLevelsCoreStartsTheRunOver ()
	{
		Score.restart = true;
		// The counters are raised first so the test can show that the new core resets them to
		// zero.
		Enemy.Calculate (3);
		Zombie.Calculate (2);
		Make ("core", typeof (core));
		Engine.Frame ();
		Assert.False (Score.restart);
		Assert.Equal (0, Enemy.count);
		Assert.Equal (0, Zombie.count);
	}
}
