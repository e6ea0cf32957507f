/*
 * After game over, formats the final Score.time as mm:ss.hh, stores it in Score.niceTime and shows
 * it.
 */
using UnityEngine;

[System.Serializable]
public class timeTextStatic : MonoBehaviour {

	public TextMesh tm;
	public string format = "F1";
	private 	 string niceTime;
	
	public virtual void Start () {
		tm = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
	}
	
	public virtual void Update () {
		if (!Score.gameOver) return;
		FormatTime();
	}

	public virtual void  FormatTime (){
		// Works in whole hundredths: 65.27 seconds rounds to 6527, sec1 is "65", giving minute 1
		// and second 5, and dec1 is "27", so the text is 01:05.27.
		int rounded = (int)Mathf.Round(Score.time*100);
		string hundredths = rounded.ToString("F0");
		// Padding to two digits keeps both Substring calls valid below 0.1 seconds, where sec1 is
		// empty and basenum stays 0.
		if (hundredths.Length <= 1) {
			hundredths = "0"+hundredths;
		}
		string min1;
		string sec1;
		string dec1;
		sec1 = hundredths.Substring(0, hundredths.Length-2);
		int basenum = 0;
		if (int.TryParse(sec1, out basenum)) basenum = int.Parse(sec1);
		int min = (int)Mathf.Floor(basenum/60);
		basenum = basenum%60;
		sec1 = ""+basenum;
		if (basenum < 10){
			sec1 = "0"+basenum;
		}
		min1 = ""+min;
		if (min < 10){
			min1 = "0"+min;
		}
		dec1 = hundredths.Substring(hundredths.Length-2);
		niceTime = min1+":"+sec1+"."+dec1;
		Score.niceTime = niceTime;
		tm.text = niceTime;
	}	
}
