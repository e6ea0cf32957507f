/*
 * Shows a level's best time from PlayerPrefs on a TextMesh. Start seeds the key level plus "_time"
 * with 0 if it is absent. FormatTime runs every two seconds, builds mm:ss.hh into niceTime and
 * saves it under level plus "_niceTime". Update shows prefix and niceTime only once a "RecordName"
 * key exists.
 */
using System;
using UnityEngine;

[System.Serializable]
public class hitime : MonoBehaviour
{
	public TextMesh teksti;
	 public string format = "F2";
	private bool demoday;
	public string level = "mall";
	public int delay;
	public string prefix = "HIGH-SCORE ";

	private string rank=string.Empty;
	private string niceTime ="00:00.00";
	private string levelcode;

	public bool useLevelname;
 

	public virtual void Start()
	{
		if (!teksti)
		{
			teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		}
		if (useLevelname)
		{
			level = Application.loadedLevelName;
		}
		levelcode = level + "_time";
		if (!PlayerPrefs.HasKey(levelcode)) {
			PlayerPrefs.SetFloat(levelcode,0);
		}
		InvokeRepeating("FormatTime" , 0.1f , 2 );
	}

	public virtual void FormatTime()
	{
		// Counts whole hundredths: 83.456 gives 8346, which splits into "83" seconds and "46", so
		// the text reads 01:23.46.
		int ekatuple = (int)Mathf.Round(PlayerPrefs.GetFloat(levelcode)*100);
		string s;
		s = ekatuple.ToString("F0");
		// Padding keeps the two-digit split valid; a stored 0 gives an empty seconds part, a
		// failed parse and 00:00.00.
		if (s.Length<=1) s = "0"+s;
		string min;
		string sek;
		string rest;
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
		niceTime = min+":"+sek+"."+rest;
		PlayerPrefs.SetString(level+"_niceTime",niceTime);
		
	}

	public virtual void Update()
	{
		if (!PlayerPrefs.HasKey("RecordName")) return;
		teksti.text = prefix + niceTime;
	}

	public virtual void Main()
	{
	}
}
