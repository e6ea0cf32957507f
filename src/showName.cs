/*
 * Shows "RecordName - mm:ss.hh" for the loaded scene, using the float seconds stored under
 * "<scene>_time"; the label stays blank if either key is missing.
 */
using UnityEngine;
using System;

[Serializable]
public class showName : MonoBehaviour
{
    public TextMesh teksti;
    public virtual void Start()
    {
        if (!this.teksti) teksti = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh));
        teksti.text = " ";
        string levelcode = null;
        levelcode = Application.loadedLevelName + "_time";
        FormatTime(levelcode);
    }
    public virtual void FormatTime(string levelcode)
    {
        if (!PlayerPrefs.HasKey(levelcode) || !PlayerPrefs.HasKey("RecordName")) return;
        // The time becomes hundredths: 125.5 s gives 12550, whose last two digits "50" are the
        // hundredths, while "125" splits into 2 minutes 5 seconds, giving "02:05.50".
        int levelcodeTime = (int)Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 100);
        string levelcodeTimeStr = null;
        levelcodeTimeStr = levelcodeTime.ToString("F0");
        if (levelcodeTimeStr.Length <= 1) levelcodeTimeStr = "0" + levelcodeTimeStr;
        string mins = null;
        string secs = null;
        string milis = null;
        // For values under 100 the seconds part is empty, TryParse fails and seconds stay 0, so 5
        // becomes "05" and then "00:00.05".
        secs = levelcodeTimeStr.Substring(0, levelcodeTimeStr.Length - 2);
        int secsInt = 0;
        if (int.TryParse(secs, out secsInt)) secsInt = int.Parse(secs);
        int minsInt = (int)Mathf.Floor(secsInt / 60);
        secsInt %= 60;
        secs = string.Empty + secsInt;
        if (secsInt < 10) secs = "0" + secsInt;
        mins = string.Empty + minsInt;
        if (minsInt < 10) mins = "0" + minsInt;
        milis = levelcodeTimeStr.Substring(levelcodeTimeStr.Length - 2);
        string newTime = null;
        newTime = mins + ":" + secs + "." + milis;
        teksti.text = PlayerPrefs.GetString("RecordName") + " - " + newTime;
    }
}
