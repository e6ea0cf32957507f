/*
 * Shows the running Score.time as minutes and seconds until game over, switching to
 * recordtimeColor once it exceeds the record saved under the scene name plus "_time".
 */
using UnityEngine;

[System.Serializable]
public class timeTextDynamic : MonoBehaviour {

	public TextMesh tm;
	public string format = "F1";
	public Color recordtimeColor = Color.yellow;
	private float levelRecord;
	private string levelcode;
	
	public virtual void Start () {
		tm = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		levelcode = Application.loadedLevelName +"_time";
		levelRecord = PlayerPrefs.GetFloat(levelcode);
	}
	
	public virtual void Update () {
		if (Score.gameOver) return;
		FormatTime();		
	}

	public virtual void  FormatTime (){
		
		float minutes = Mathf.Floor(Score.time/60);
		float seconds = Score.time%60;
		string secondsText = seconds.ToString(format);
		string paddedSecondsText;
		// The "00" format is ignored for a string, so seconds are padded here: 65.3 seconds
		// becomes "05.3" and the text reads 01:05.3.
		if (seconds < 10) {
			paddedSecondsText= "0"+ secondsText;
		} else {
			paddedSecondsText = secondsText;
		}
		string timeText = string.Format("{0:00}:{1:00}", minutes, paddedSecondsText);
		if (Score.time > levelRecord){
			renderer.material.color = recordtimeColor;
		}
		tm.text = timeText;
	}	
}
