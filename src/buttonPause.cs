/*
 * A click forwards a Pause message to the assigned core object.
 */
using UnityEngine;

public class buttonPause : MonoBehaviour {

	public GameObject core;

	void Click () {
		core.SendMessage("Pause", 0);
	} 
}
