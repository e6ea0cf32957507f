/*
 * Click shows the pressed material for 0.1 seconds, plays the click sound if there is one, then
 * quits the application.
 */
using UnityEngine;
using System.Collections;

public class buttonQuit : MonoBehaviour {

public Material[] materials;

	IEnumerator Click () { 

		renderer.material = materials[1]; 
		Time.timeScale = 1; 

		if (audio){ 
			audio.Play (); 
		}

		yield return new WaitForSeconds(0.1f);

		renderer.material = materials[0]; 

		Application.Quit(); 
	}
}
