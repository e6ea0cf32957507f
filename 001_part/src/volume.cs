using UnityEngine;

[System.Serializable]
public class volume : MonoBehaviour {

	public virtual void Start () {
		// Without a saved value this returns 0, which mutes all audio.
		AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");
	}
	
	public virtual void Update () {
		
	}

}
