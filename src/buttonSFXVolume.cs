/*
 * Steps the global audio volume stored under SFXVolume and shows it as a percentage or as OFF.
 * Awake applies the saved value, Update refreshes the label each frame, and Click moves the level
 * to the next step.
 */
using UnityEngine;

public class buttonSFXVolume : MonoBehaviour {

public Material[] materials;
public TextMesh teksti;
public bool disableIfNotPaused;

public void Awake () {

// A missing key reads as 0, so the volume is silent until a value is saved.
AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");

if(teksti)
	if(PlayerPrefs.GetFloat("SFXVolume") > 0) 
		teksti.text = "SFX: " + (PlayerPrefs.GetFloat("SFXVolume")*100) + "%";
	else
		teksti.text = "SFX: OFF";
}

	public void Update () {

		if (disableIfNotPaused && !core.isPaused)
			return;

		if(PlayerPrefs.GetFloat("SFXVolume") > 0) 
		    teksti.text = "SFX: " + (PlayerPrefs.GetFloat("SFXVolume")*100) + "%";
        else
			teksti.text = "SFX: OFF";

} 

	void Click () {

if(materials.Length > 1)
	renderer.material = materials[1];

if (audio)
	audio.Play();

if(materials.Length > 0)
renderer.material = materials[0];

// Below 1 the level grows by 0.2. Once it reaches 1 or more it drops to 0 and MuteSFX is set. From
// 0 it rises by 0.2 again, and the MuteSFX key is removed.
if(PlayerPrefs.GetFloat("SFXVolume") > 0) {

		if(PlayerPrefs.GetFloat("SFXVolume") < 1) {
			PlayerPrefs.SetFloat("SFXVolume", PlayerPrefs.GetFloat("SFXVolume")+0.2f);
			PlayerPrefs.DeleteKey("MuteSFX");
		}
		
		else {
			PlayerPrefs.SetFloat("SFXVolume", 0);
			PlayerPrefs.SetInt("MuteSFX", 0);
		}
		
} else {
	PlayerPrefs.SetFloat("SFXVolume", PlayerPrefs.GetFloat("SFXVolume")+0.2f);
 	PlayerPrefs.DeleteKey("MuteSFX");
}

// AudioListener.volume scales all audio output, so the new level is heard at once.
AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");
} 
}
