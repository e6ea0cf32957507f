using UnityEngine;

[System.Serializable]
public class volume : MonoBehaviour {

	public virtual void Start () {
		// Without a saved value the volume is full, as the splash screen first saves it.
		AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume", 1);
	}
	
	public virtual void Update () {
		
	}

}
