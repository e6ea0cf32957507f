/*
 * Click flashes the pressed material and fills in any missing settings keys with defaults from the
 * inspector fields. It then saves them and loads scene index 2.
 */
using UnityEngine;
using System.Collections;

public class buttonStart : MonoBehaviour {

	public Material[] materials;
	
	public float friction = 1.1f;
	public float playerSpeed = 5.5f;
	public float enemySpeed = 20f;
	public float turnSpeed = 4f;

	IEnumerator Click () {

	renderer.material = materials[1]; 
		Time.timeScale = 1; 

		if (audio){ 
			audio.Play (); 
		}

		yield return new WaitForSeconds(0.1f);

		renderer.material = materials[0];

		// Only absent keys are written, so values the player has already changed survive a new
		// start.
		if(!PlayerPrefs.HasKey("MusicVolume")) 
			PlayerPrefs.SetFloat("MusicVolume",1);

		if(!PlayerPrefs.HasKey("SFXVolume")) 
			PlayerPrefs.SetFloat("SFXVolume",1);

		//setpoints = score
		if(!PlayerPrefs.HasKey("Score")) 
			PlayerPrefs.SetInt("Score",0);

		//play time
		if(!PlayerPrefs.HasKey("Time")) 
			PlayerPrefs.SetInt("Time",0);

		if(!PlayerPrefs.HasKey("ESpeed")) 
			PlayerPrefs.SetFloat("ESpeed", enemySpeed);

		if(!PlayerPrefs.HasKey("PSpeed")) 
			PlayerPrefs.SetFloat("PSpeed", playerSpeed);

		if(!PlayerPrefs.HasKey("Friction")) 
			PlayerPrefs.SetFloat("Friction", friction);

		if(!PlayerPrefs.HasKey("Sensitivity")) 
			PlayerPrefs.SetFloat("Sensitivity", turnSpeed);

        // Saving here writes the defaults to disk before the scene changes.
        PlayerPrefs.Save();

		Application.LoadLevel (2); 


	}
}
