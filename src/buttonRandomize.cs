/*
 * Click builds a new 12-character code from digits and uppercase letters and stores it as
 * PlayerName.
 */
using UnityEngine;
using System.Collections;

public class buttonRandomize : MonoBehaviour { 

public Material[] materials;
private string characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
private string code = string.Empty;
private int desiredCodeLength = 12;

	IEnumerator Click () {

	
		renderer.material = materials[1];
		
		code = string.Empty;
		
		Time.timeScale = 1; 
		
		if (audio){
			audio.Play();
		}
		
		yield return new WaitForSeconds(0.1f);
		
		renderer.material = materials[0];
		
		while(code.Length < desiredCodeLength) {
			// The int overload of Random.Range excludes its upper bound, so the index stays inside
			// characters.
			code = code + characters[Random.Range(0,characters.Length)];
		}
		
		PlayerPrefs.SetString ("PlayerName", code);
		
	} 
}
