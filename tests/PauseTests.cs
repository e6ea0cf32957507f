using UnityEngine;
using Xunit;

/// <summary>Job 14: pause, and the level's core.</summary>
public class PauseTests : GameTest
{
	[Fact]
	public void EscapePausesAndTheResumeButtonResumes ()
	{
		var core = Make ("core", typeof (core));
		var pauseCam = Make ("pause camera", typeof (Camera));
		var guiCam = Make ("gui camera", typeof (Camera));
		var pause = core.AddComponent<pause> ();
		pause.pauseCam = pauseCam.camera;
		pause.guiCam = guiCam.camera;
		pause.enabled = true;
		var resume = Button<buttonResume> ();
		resume.core = core;
		Engine.PressKey ("escape");
		Engine.Frame ();
		Assert.True (global::core.isPaused);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (pauseCam.camera.enabled);
		Assert.False (guiCam.camera.enabled);
		Touch (resume.gameObject);
		Assert.False (global::core.isPaused);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (pauseCam.camera.enabled);
	}

	[Fact]
	public void ANewLevelsCoreStartsTheRunOver ()
	{
		Score.restart = true;
		Enemy.Calculate (3);
		Zombie.Calculate (2);
		Make ("core", typeof (core));
		Engine.Frame ();
		Assert.False (Score.restart);
		Assert.Equal (0, Enemy.count);
		Assert.Equal (0, Zombie.count);
	}
}
