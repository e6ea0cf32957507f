/*
 * Starts its AudioSource muted and restores its volume from preferences every frame. Music sources
 * follow MusicVolume and ignore the listener volume, and sfx sources go to full volume when
 * SFXVolume is above 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class muteFix : UnityEngine.MonoBehaviour
{
    public bool music;

    public bool sfx;

    public muteFix()
    {
        sfx = true;
    }

    public virtual void Awake()
    {
        audio.volume = 0;
        if (music)
        {
            audio.ignoreListenerVolume = true;
        }
    }

    public virtual void Update()
    {
        if (music && UnityEngine.PlayerPrefs.HasKey("MusicVolume"))
        {
            audio.volume = UnityEngine.PlayerPrefs.GetFloat("MusicVolume");
        }

        // A missing SFXVolume reads as 0, so the source stays at the muted Awake volume unless the
        // music branch set it.
        if (sfx && UnityEngine.PlayerPrefs.GetFloat("SFXVolume") > 0)
        {
            audio.volume = 1;
        }
    }

    public virtual void Main()
    {
    }
}
