/*
 * A click sends UnPause to the assigned core object.
 */
using UnityEngine;

public class buttonResume : MonoBehaviour {

	public GameObject core;

	void Click () {
		core.SendMessage("UnPause");
	} 
}
