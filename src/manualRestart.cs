/*
 * Reloads the current scene when clicked, first playing a sound if present and setting
 * Score.manualRestart.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class manualRestart : MonoBehaviour {

	private bool clicked;

	public virtual void Start () {
		clicked = false;
	}
	
	public virtual IEnumerator Click () {
		// Later clicks are ignored so the reload is not started twice.
		if (clicked) yield break;
		clicked = true;
		if (audio){
			audio.Play();
		}
		Score.manualRestart = true;
		if (Time.timeScale > 0){
			yield return new WaitForSeconds(0.1f*Time.timeScale);
		}
		Application.LoadLevel(Application.loadedLevel);
	}
}
