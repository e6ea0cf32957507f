/*
 * While Score.poisoned is true, the object takes the name of the opposite button, and it gets its
 * own name back once that flag clears. Any name other than buttonRight swaps to buttonLeft.
 */
using UnityEngine;

public class buttonSwap : MonoBehaviour {

string origName;
string poisonName;

	void Start () {
	
	origName = gameObject.name;

	if(origName == "buttonRight")
		poisonName = "buttonLeft";
	else
		poisonName = "buttonRight";


	}
	
	void Update () {

		if(!Score.poisoned)
			gameObject.name = origName;
		else
			gameObject.name = poisonName;
	}
}
