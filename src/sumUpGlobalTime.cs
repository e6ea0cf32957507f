/*
 * Adds the five level times into "global_time", then reports each leaderboard key through
 * GooglePlaySingleton half a second apart. Only after those reports finish does it clear
 * "lb_helper" and start the repeating Fetch and PlayerName calls. FormatTime turns a stored time
 * into mm:ss.hh in niceTime.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class sumUpGlobalTime : MonoBehaviour
{
    public float summa;
    public string niceTime;
    public virtual IEnumerator Start()
    {
        // PushScores waits with WaitForSeconds in scaled time, so a leftover pause at 0 would
        // stall it.
        Time.timeScale = 1f;
        // A missing key reads as 0, so an unplayed level adds nothing to the sum.
        summa = PlayerPrefs.GetFloat("mall_time") + PlayerPrefs.GetFloat("suburbia_time") + PlayerPrefs.GetFloat("cemetery_time") + PlayerPrefs.GetFloat("highway_time") + PlayerPrefs.GetFloat("square_time");
        PlayerPrefs.SetFloat("global_time", summa);
        // Yielding the started coroutine waits for all six reports, about 2.5 seconds.
        yield return StartCoroutine_Auto(PushScores());
        PlayerPrefs.SetInt("lb_helper", 0);
        // Fetch first runs 2.4 s after this point and then every 1.9 s; PlayerName runs first
        // after 2.2 s and then every 10.5 s.
        InvokeRepeating("Scoret", 2.4f, 1.9f);
        InvokeRepeating("PlayerName", 2.2f, 10.5f);
    }
    public virtual IEnumerator PushScores()
    {
        GooglePlaySingleton.Instance.ReportScore("global_time");
        yield return new WaitForSeconds(0.5f);
        GooglePlaySingleton.Instance.ReportScore("mall_time");
        yield return new WaitForSeconds(0.5f);
        GooglePlaySingleton.Instance.ReportScore("suburbia_time");
        yield return new WaitForSeconds(0.5f);
        GooglePlaySingleton.Instance.ReportScore("cemetery_time");
        yield return new WaitForSeconds(0.5f);
        GooglePlaySingleton.Instance.ReportScore("highway_time");
        yield return new WaitForSeconds(0.5f);
        GooglePlaySingleton.Instance.ReportScore("square_time");
    }
    public virtual void PlayerName()
    {
        GooglePlaySingleton.Instance.PlayerName();
    }
    public virtual void Scoret()
    {
        GooglePlaySingleton.Instance.Fetch();
    }
    /// <summary>
    /// Same conversion as in showName but without the key check, so 54.32 becomes "00:54.32" and a
    /// missing key gives "00:00.00".
    /// </summary>
    public virtual void FormatTime(string levelcode)
    {
        int levelcodeTime = (int)Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 100);
        string levelcodeTimeStr = null;
        levelcodeTimeStr = levelcodeTime.ToString("F0");
        if (levelcodeTimeStr.Length <= 1) levelcodeTimeStr = "0" + levelcodeTimeStr;
        string mins = null;
        string secs = null;
        string milis = null;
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
        niceTime = mins + ":" + secs + "." + milis;
    }
    public virtual void LiveTile(string levelcode)
    {
    }
}
