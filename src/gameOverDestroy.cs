/*
 * Turns the object's collider on at start and off once Score.gameOver is set.
 */
using UnityEngine;

[System.Serializable]
public class gameOverDestroy : MonoBehaviour {

	public virtual void Start () {
		if (collider) collider.enabled = true;
	}
	
	public virtual void Update () {
		if (Score.gameOver && collider) collider.enabled = false;
	}
}
