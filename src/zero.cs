/*
 * Draws a debug button that erases all saved preferences, restores full music and sound volume and
 * a zero score, saves, and reloads the scene.
 */
using UnityEngine;

[System.Serializable]
public class zero : MonoBehaviour {

	public virtual void Start () {
	}
	
	public virtual void OnGUI()
	{
	    if(GUI.Button(new Rect(10, 10, 200, 40), "DEBUG: RESET PREFS"))
		{
	        PlayerPrefs.DeleteAll();
			PlayerPrefs.SetFloat("MusicVolume", 1.0f);
		    PlayerPrefs.SetFloat("SFXVolume", 1.0f);
			PlayerPrefs.SetInt("Score", 0);
		    PlayerPrefs.Save();
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
