/*
 * Checks the level timer and the time texts read from Score.time. The timer counts real time from
 * zero, including during bullet time, and stops while time stands still. The running text turns
 * yellow past the stored level record. The final text appears only after game over and sets
 * Score.niceTime. The sprite timer shows the hundredths digit.
 */
using UnityEngine;
using Xunit;

/// <summary>Level timer and time texts.</summary>
public class TimeTextTests : GameTest
{
	[Fact]
	public void TimerCountsRealTimeAlsoInBulletTimeAndStopsWhileTimeStands ()
	{
		Score.time = 5;
		Make ("timer", typeof (timer));
		// The timer starts from 0, not the preset 5: 1 s, plus 1 s at scale 0.1 counted in full,
		// gives 2.
		Run (1);
		Time.timeScale = 0.1f;
		Run (1);
		Assert.Equal (2f, Score.time, 2);
		// At scale 0 the timer adds nothing.
		Time.timeScale = 0;
		Run (1);
		Assert.Equal (2f, Score.time, 2);
	}

	[Fact]
	public void RunningTimeTurnsYellowPastTheLevelRecord ()
	{
		Engine.LoadScene ("mall");
		PlayerPrefs.SetFloat ("mall_time", 7);
		var text = Make ("time", typeof (MeshRenderer), typeof (TextMesh));
		text.renderer.material = new Material ();
		text.AddComponent<timeTextDynamic> ();
		Score.time = 6.5f;
		Engine.Frame ();
		// The running time shows one decimal; 7.3 is past the 7 s record, so the text turns
		// yellow.
		Assert.Contains ("00:06.5", Shown ());
		Assert.Equal (Color.white, text.renderer.material.color);
		Score.time = 7.3f;
		Engine.Frame ();
		Assert.Contains ("00:07.3", Shown ());
		Assert.Equal (Color.yellow, text.renderer.material.color);
		// Past a minute the seconds keep their leading zero.
		Score.time = 65.3f;
		Engine.Frame ();
		Assert.Contains ("01:05.3", Shown ());
	}

	[Fact]
	public void FinalTimeIsShownAndSharedAfterGameOver ()
	{
		Make ("time", typeof (TextMesh), typeof (timeTextStatic));
		Score.time = 75.456f;
		Engine.Frame ();
		// Before game over the final time is not shown at all.
		Assert.DoesNotContain ("01:15.46", Shown ());
		Score.gameOver = true;
		Engine.Frame ();
		// 75.456 s is rounded to hundredths as 01:15.46.
		Assert.Contains ("01:15.46", Shown ());
		Assert.Equal ("01:15.46", Score.niceTime);
	}

	[Fact]
	public void SpriteTimerShowsTheHundredthsDigit ()
	{
		var digit = Make ("digit", typeof (SpriteRenderer)).AddComponent<spriteTimer> ();
		digit.frames = new Sprite[10];
		for (int i = 0; i < 10; i++) digit.frames[i] = new Sprite ();
		// 12.347 rounds to 12.35, giving digit 5; 3.21 gives digit 1.
		Score.time = 12.347f;
		Engine.Frame ();
		Assert.Same (digit.frames[5], Get<SpriteRenderer> (digit.gameObject).sprite);
		Score.time = 3.21f;
		Engine.Frame ();
		Assert.Same (digit.frames[1], Get<SpriteRenderer> (digit.gameObject).sprite);
	}
}
