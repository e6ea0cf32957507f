/*
 * Initializes the Soomla store at startup with a new asset set.
 */
using UnityEngine;

[System.Serializable]
public class soomlaInit : MonoBehaviour {

	
	public virtual void Start () {
		Soomla.Store.SoomlaStore.Initialize (new Soomla.JalvizoAssets ());
	}
	
	public virtual void Update () {
	}
}
