/*
 * Fills in default PlayerPrefs, waits delay seconds, saves, and then loads whereTo, or the "rate"
 * scene when the start counter reads 3. The start counter is advanced inside the loop that builds
 * code.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class splashScreen : MonoBehaviour
{
    public string whereTo = "title";
    public string prompt = "name";
    public float delay = 1.6f;
    public bool promptName;
    private string characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private string code = string.Empty;
    private int desiredCodeLength = 5;
    private int moneskaynnistys;
    public virtual IEnumerator Start()
    {
        if (!PlayerPrefs.HasKey("MusicVolume")) PlayerPrefs.SetFloat("MusicVolume", 1f);
        if (!PlayerPrefs.HasKey("SFXVolume")) PlayerPrefs.SetFloat("SFXVolume", 1f);
        if (!PlayerPrefs.HasKey("Score")) PlayerPrefs.SetInt("Score", 0);
        // code starts empty and gains one character per pass, so the body runs five times per
        // launch. With NagTime 3 a fresh install steps 1, 2, 3, 0, 1 and ends at 1; the next
        // launch ends at 2 and the third at 3, which opens "rate".
        while (code.Length < desiredCodeLength)
        {
            code = code + characters[UnityEngine.Random.Range(0, characters.Length)];
            Score.alkuMenu = 1;
            if (!PlayerPrefs.HasKey("StartNumber")) PlayerPrefs.SetInt("StartNumber", 0);
            if (!PlayerPrefs.HasKey("NagTime")) PlayerPrefs.SetInt("NagTime", 3);
            moneskaynnistys = PlayerPrefs.GetInt("StartNumber");
            // Counts up to NagTime and then wraps back to 0.
            if (moneskaynnistys < PlayerPrefs.GetInt("NagTime")) moneskaynnistys = moneskaynnistys + 1; else moneskaynnistys = 0;
            PlayerPrefs.SetInt("StartNumber", moneskaynnistys);
        }
        yield return new WaitForSeconds(delay);
        if (!PlayerPrefs.HasKey("PlayerName")) PlayerPrefs.SetString("PlayerName", string.Empty);
        if (!PlayerPrefs.HasKey("RecordName")) PlayerPrefs.SetString("RecordName", string.Empty);
        PlayerPrefs.Save();
        if (PlayerPrefs.GetInt("StartNumber") == 3) Application.LoadLevel("rate"); else Application.LoadLevel(whereTo);
    }
}
