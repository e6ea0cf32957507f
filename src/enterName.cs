/*
 * Shows a text field on the right half of the screen that edits the saved player name in
 * PlayerPrefs, capped at 12 characters.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class enterName : MonoBehaviour
{
    public int buttonWidth = 120;
    public int buttonHeight = 100;
    public int margin = 10;
    public GUISkin customGUI;
    public string playerName;
    public virtual void Start()
    {
        // On first run, the field shows a default name instead of an empty one.
        if (!PlayerPrefs.HasKey("PlayerName"))
            PlayerPrefs.SetString("PlayerName", "Player Name");
    }

    public virtual void OnGUI()
    {
        GUI.skin = customGUI;
        playerName = PlayerPrefs.GetString("PlayerName");
        playerName = GUI.TextField(new Rect(Screen.width / 2, 0, Screen.width / 2, buttonHeight), playerName, 12);
        PlayerPrefs.SetString("PlayerName", playerName);
    }
}
