using UnityEngine;

[System.Serializable]
public class timer : MonoBehaviour {
	
	public bool disableIfPaused;

	public virtual void Start () {
		Score.time = 0;
	}
	
	public virtual void Update () {
	if (disableIfPaused && core.isPaused) return;
		if (!Score.gameOver){
			// Dividing by timeScale counts real time, so slow motion does not slow the clock.
			Score.time += Time.deltaTime * (1/Time.timeScale);
		}
	}
}
