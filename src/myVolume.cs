/*
 * Sets its AudioSource to the stored MusicVolume at start, independent of the listener volume.
 * With no stored value, the volume is left unchanged.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class myVolume : UnityEngine.MonoBehaviour
{
    public myVolume()
    {
    }

    public virtual void Start()
    {
        if (audio)
        {
            audio.ignoreListenerVolume = true;
        }

        SetVolume();
    }

    public virtual void SetVolume()
    {
        if (audio && UnityEngine.PlayerPrefs.HasKey("MusicVolume"))
        {
            audio.volume = UnityEngine.PlayerPrefs.GetFloat("MusicVolume");
        }
    }

    public new virtual void Main()
    {
    }
}
