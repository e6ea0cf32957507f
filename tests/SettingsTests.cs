/*
 * Checks the settings scripts through PlayerPrefs and the audio, quality and GUI state they
 * change. The tests cover the SFX button's stepping, the volume scripts reading saved volumes, the
 * shadows button toggling the quality level, and the debug reset restoring defaults and reloading
 * the scene. They also check the text of the debug overlays.
 */
using UnityEngine;
using Xunit;

/// <summary>Sound settings, shadows toggle, debug overlays and reset.</summary>
public class SettingsTests : GameTest
{
	[Fact]
	public void SfxButtonStepsTheVolumeUpToFullThenOff ()
	{
		// Stepping from 0.6 by 0.2 gives 0.8 and 1.0. One more touch wraps to OFF (0), and the
		// next gives 0.2.
		PlayerPrefs.SetFloat ("SFXVolume", 0.6f);
		var sfx = Button<buttonSFXVolume> ();
		Touch (sfx.gameObject);
		Assert.Contains ("SFX: 80%", Shown ());
		Touch (sfx.gameObject);
		Assert.Contains ("SFX: 100%", Shown ());
		Assert.Equal (1f, AudioListener.volume);
		Touch (sfx.gameObject);
		Assert.Contains ("SFX: OFF", Shown ());
		Assert.Equal (0f, AudioListener.volume);
		Touch (sfx.gameObject);
		Assert.Contains ("SFX: 20%", Shown ());
	}

	[Fact]
	public void VolumeScriptsApplyTheSavedVolumesAndPickTrackAndPitch ()
	{
		PlayerPrefs.SetFloat ("SFXVolume", 0.4f);
		PlayerPrefs.SetFloat ("MusicVolume", 0.3f);
		Make ("listener", typeof (volume));
		var music = Make ("music", typeof (AudioSource), typeof (muteFix));
		Get<muteFix> (music).music = true;
		Get<muteFix> (music).sfx = false;
		var song = Make ("song", typeof (AudioSource), typeof (myVolume));
		var box = Make ("jukebox", typeof (AudioSource), typeof (jukebox));
		var tracks = new[] { new AudioClip (), new AudioClip () };
		Get<jukebox> (box).tracks = tracks;
		var sfx = Make ("sfx", typeof (AudioSource), typeof (randomPitch));
		Engine.Frame ();
		// The listener takes SFXVolume, and music-flagged sources take MusicVolume.
		Assert.Equal (0.4f, AudioListener.volume);
		Assert.Equal (0.3f, music.audio.volume);
		Assert.Equal (0.3f, song.audio.volume);
		// myVolume sets MusicVolume and ignores the listener volume, so SFX settings leave it
		// unchanged.
		Assert.True (song.audio.ignoreListenerVolume);
		Assert.Contains (box.audio.clip, tracks);
		Assert.True (box.audio.isPlaying);
		// jukebox picks one of its tracks, starts it and then removes itself.
		Assert.Null (Get<jukebox> (box));
		// randomPitch keeps the pitch between 0.6 and 1.2.
		Assert.InRange (sfx.audio.pitch, 0.6f, 1.2f);
		// On a first launch, with no saved volume, the sound is on.
		PlayerPrefs.DeleteKey ("SFXVolume");
		Make ("listener", typeof (volume));
		Engine.Frame ();
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void ShadowsButtonShowsAndTogglesTheQualityLevel ()
	{
		var shadows = Button<buttonQuality> ();
		Engine.Frame ();
		Assert.Contains ("SHADOWS: ON", Shown ());
		Touch (shadows.gameObject);
		Run (0.2f);
		Assert.Contains ("SHADOWS: OFF", Shown ());
		// Shadows off is quality level 0 and shadows on is level 1.
		Assert.Equal (0, QualitySettings.GetQualityLevel ());
		Touch (shadows.gameObject);
		Run (0.2f);
		Assert.Equal (1, QualitySettings.GetQualityLevel ());
	}

	[Fact]
	public void ResetButtonClearsThePrefsPutsTheDefaultsBackAndReloads ()
	{
		int builds = 0;
		// The build counter shows the title scene being loaded a second time by the reset.
		Engine.AddScene (1, "title", () => { builds++; Make ("reset", typeof (zero)); });
		Engine.LoadScene ("title");
		PlayerPrefs.SetString ("PlayerName", "ANNA");
		PlayerPrefs.SetFloat ("SFXVolume", 0.2f);
		// The reset deletes PlayerName, writes 1 for both volumes and recreates the Score key.
		Engine.PressButton ("DEBUG: RESET PREFS");
		Engine.Frame ();
		Assert.False (PlayerPrefs.HasKey ("PlayerName"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("SFXVolume"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("MusicVolume"));
		Assert.True (PlayerPrefs.HasKey ("Score"));
		Assert.Equal (2, builds);
	}

	[Fact]
	public void DebugOverlaysShowTheirLabels ()
	{
		// These saved speeds appear in the car-values overlay; the keys not set here show as 0.
		PlayerPrefs.SetFloat ("PSpeed", 6);
		PlayerPrefs.SetFloat ("ESpeed", 19);
		var cam = Make ("camera", typeof (Camera), typeof (indikaattori));
		Get<indikaattori> (cam).target = cam.transform;
		Make ("overlays", typeof (debugCarVal), typeof (debugPurchase), typeof (info), typeof (fps));
		Run (0.6f);
		var shown = Shown ();
		Assert.Contains ("Speed: 6\nAcceleration: 0\nDeceleration: 0\nFriction: 0\nSideFriction: 0\nTurnSpeed: 0\nEnemySpeed: 19", shown);
		Assert.Contains ("FREE version with ads.", shown);
		Assert.Contains ("PAKO test version 1310 @ 1280x720", shown);
		Assert.Contains ("60.0FPS", shown);
		Assert.Contains ("teksti", shown);
	}
}
