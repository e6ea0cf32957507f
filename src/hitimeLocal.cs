/*
 * Writes a heading, the name under "RecordName" and the level's time as mm:ss.hh onto a TextMesh,
 * once at Start and only if the time key exists. The heading says GLOBAL when level is "global"
 * and LEVEL otherwise.
 */
using System;
using UnityEngine;

[System.Serializable]
public class hitimeLocal : MonoBehaviour
{
	public TextMesh teksti;
	 public string format = "F2";
	public string level = "mall";

	public virtual void Start()
	{
		if (!teksti)
		{
			teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		}
		string levelcode = level + "_time";
		if (PlayerPrefs.HasKey(levelcode)) FormatTime(levelcode);
	}

	public virtual void FormatTime(string levelcode)
	{
		int ekatuple = (int)Mathf.Round(PlayerPrefs.GetFloat(levelcode)*100);
		string s;
		s = ekatuple.ToString("F0");
		if (s.Length<=1) s = "0"+s;
		string min;
		string sek;
		string rest;
		// All but the last two digits are whole seconds: 125 hundredths gives "1" and "25", so the
		// time reads 00:01.25.
		sek = s.Substring(0,s.Length-2);
		int seconds;
		if (int.TryParse(sek, out seconds)) seconds = int.Parse(sek);
		int minutes = (int)Mathf.Floor(seconds/60);
		seconds = seconds % 60;
		sek = string.Empty+seconds;
		if (seconds<10) sek = "0"+seconds;
		min = string.Empty+minutes;
		if (minutes<10) min = "0"+minutes;
		rest = s.Substring(s.Length-2);
		string niceTime = min+":"+sek+"."+rest;
		if (level=="global")
		{
			teksti.text = "GLOBAL HIGH-SCORE\n" + PlayerPrefs.GetString("RecordName") + " - " + niceTime;
		}
		else
		{
			teksti.text = "LEVEL HIGH-SCORE\n" + PlayerPrefs.GetString("RecordName") + " - " + niceTime;
		}
		
	}

	public virtual void Main()
	{
	}
}
