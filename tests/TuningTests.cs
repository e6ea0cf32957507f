/*
 * Checks the tuning buttons, each of which steps a PlayerPrefs value and wraps past its maximum.
 * The player speed button also applies the new speed to the linked car and shows it. The menu
 * buttons step sensitivity, enemy speed and friction.
 */
using UnityEngine;
using Xunit;

/// <summary>Car tuning buttons.</summary>
public class TuningTests : GameTest
{
	[Fact]
	public void PlayerSpeedStepsTheCarAndWrapsPastMax ()
	{
		var car = Make ("Player", typeof (Rigidbody), typeof (BoxCollider), typeof (carCtrl3));
		Get<carCtrl3> (car).hsCtrl = Make ("_code", typeof (HS2)).GetComponent<HS2> ();
		var button = Button<buttonPSpeed> (0, 5);
		button.player = car;
		Touch (button.gameObject);
		// From an unset value, the first touch gives 6, and the car's speed follows it.
		Assert.Equal (6f, PlayerPrefs.GetFloat ("PSpeed"));
		Assert.Equal (6f, Get<carCtrl3> (car).speed, 1);
		Assert.Contains ("PSpeed:\n6", Shown ());
		// From 20, the next step goes past the maximum and wraps to 3.
		PlayerPrefs.SetFloat ("PSpeed", 20);
		Touch (button.gameObject);
		Assert.Equal (3f, Get<carCtrl3> (car).speed, 1);
	}

	[Fact]
	public void MenuButtonsStepAndWrap ()
	{
		var sensitivity = Button<buttonMenuSensitivity> (-5);
		var enemy = Button<buttonESpeed1> (0);
		var friction = Button<buttonMenuFriction1> (5);
		Engine.Frame ();
		PlayerPrefs.SetFloat ("Sensitivity", 6);
		// Sensitivity 6 wraps to 3 on the next touch.
		Touch (sensitivity.gameObject);
		Assert.Equal (3f, PlayerPrefs.GetFloat ("Sensitivity"));
		Touch (enemy.gameObject);
		// From an unset value, enemy speed steps to 17; from 20 it wraps to 3.
		Assert.Equal (17f, PlayerPrefs.GetFloat ("ESpeed"));
		PlayerPrefs.SetFloat ("ESpeed", 20);
		Touch (enemy.gameObject);
		Assert.Equal (3f, PlayerPrefs.GetFloat ("ESpeed"));
		Touch (friction.gameObject);
		// Friction steps to 1 and then wraps to 0.3.
		Assert.Equal (1f, PlayerPrefs.GetFloat ("Friction"));
		Touch (friction.gameObject);
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("Friction"));
	}
}
