/*
 * Click flashes the pressed material, puts the time scale back to normal, and reloads the scene
 * that is loaded now.
 */
using UnityEngine;
using System.Collections;

public class buttonRestart : MonoBehaviour {

	public Material[] materials; 

	IEnumerator Click (){ 

		renderer.material = materials[1]; 
		Time.timeScale = 1; 

		if (audio){ 
			audio.Play (); 
		}

		yield return new WaitForSeconds(0.1f);

		renderer.material = materials[0]; 

		Application.LoadLevel (Application.loadedLevel); 
	}
}
