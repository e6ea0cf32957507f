using UnityEngine;

[System.Serializable]
public class soomlaInit : MonoBehaviour {

	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
}
