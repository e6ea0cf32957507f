/*
 * Makes sure RecordName exists on wake, copying PlayerName when present or a default label
 * otherwise. It then writes the preferences to disk, and Save runs on every Awake even when
 * nothing changed.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class nameCheck : UnityEngine.MonoBehaviour
{
    public nameCheck()
    {
    }

    public virtual void Awake()
    {
        if (!UnityEngine.PlayerPrefs.HasKey("RecordName"))
        {
            if (UnityEngine.PlayerPrefs.HasKey("PlayerName"))
            {
                UnityEngine.PlayerPrefs.SetString("RecordName", UnityEngine.PlayerPrefs.GetString("PlayerName"));
            }
            else
            {
                UnityEngine.PlayerPrefs.SetString("RecordName", "Player name");
            }
        }

        UnityEngine.PlayerPrefs.Save();
    }

    public new virtual void Main()
    {
    }
}
