/*
 * Checks the touch controls through the GUI camera. A held touch on a button sets that side's
 * steering flag. While poisoned, the two buttons swap names, so the same touch steers the other
 * way. Releasing the touch clears both flags. A tap on a button clicks it. Tapping or holding on
 * empty space neither clicks nor steers.
 */
using UnityEngine;
using Xunit;

/// <summary>Touch controls.</summary>
public class TouchTests : GameTest
{
	[Fact]
	public void HeldButtonsSteerATapClicksAndPoisonSwapsTheButtons ()
	{
		var cam = Make ("GUI Camera", typeof (Camera), typeof (getButtons));
		cam.transform.position = new Vector3 (0, 0, -20);
		var left = Make ("buttonLeft", typeof (BoxCollider), typeof (buttonSwap));
		left.transform.position = new Vector3 (-3, 0, 0);
		var right = Make ("buttonRight", typeof (BoxCollider), typeof (buttonSwap));
		right.transform.position = new Vector3 (3, 0, 0);
		// The touch goes to the right button's projected screen position.
		Vector3 p = cam.camera.WorldToScreenPoint (right.transform.position);
		Engine.Touch (new Vector2 (p.x, p.y));
		Run (0.1f);
		Assert.True (getButtons.right);
		Assert.False (getButtons.left);
		Score.poisoned = true;
		Run (0.1f);
		// Poison renames the right button to buttonLeft, so the held touch now sets left.
		Assert.Equal ("buttonLeft", right.name);
		Assert.True (getButtons.left);
		Assert.False (getButtons.right);
		Engine.Touch (null);
		Engine.Frame ();
		Assert.False (getButtons.left || getButtons.right);
		Score.poisoned = false;
		Engine.Frame ();
		// Clearing poison gives the button its own name back.
		Assert.Equal ("buttonRight", right.name);

		PlayerPrefs.SetFloat ("SFXVolume", 0.4f);
		var sfx = Button<buttonSFXVolume> (0, 4);
		Touch (sfx.gameObject);
		// The tap on the SFX button steps the volume from 0.4 to 0.6.
		Assert.Equal (0.6f, PlayerPrefs.GetFloat ("SFXVolume"), 3);
	}

	[Fact]
	public void ATouchOnEmptySpaceClicksAndSteersNothing ()
	{
		var cam = Make ("GUI Camera", typeof (Camera), typeof (getButtons));
		cam.transform.position = new Vector3 (0, 0, -20);
		Make ("buttonLeft", typeof (BoxCollider), typeof (buttonSwap)).transform.position = new Vector3 (-3, 0, 0);
		Make ("buttonRight", typeof (BoxCollider), typeof (buttonSwap)).transform.position = new Vector3 (3, 0, 0);
		PlayerPrefs.SetFloat ("SFXVolume", 0.4f);
		Button<buttonSFXVolume> (0, 4);
		// The point below both steering buttons is clear of every button.
		Vector3 p = cam.camera.WorldToScreenPoint (new Vector3 (0, -4, 0));
		Engine.Tap (new Vector2 (p.x, p.y));
		Run (0.1f);
		Assert.Equal (0.4f, PlayerPrefs.GetFloat ("SFXVolume"), 3);
		Engine.Touch (new Vector2 (p.x, p.y));
		Run (0.1f);
		Assert.False (getButtons.left || getButtons.right);
	}
}
