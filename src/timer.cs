using UnityEngine;

[System.Serializable]
public class timer : MonoBehaviour {
	
	public bool disableIfPaused;

	public virtual void Start () {
		Score.time = 0;
	}
	
	public virtual void Update () {
	if (disableIfPaused && core.isPaused) return;
		if (!Score.gameOver && Time.timeScale > 0){
			// Dividing by timeScale counts real time, so slow motion does not slow the clock; a
			// stopped clock (timeScale 0) adds nothing.
			Score.time += Time.deltaTime * (1/Time.timeScale);
		}
	}
}
