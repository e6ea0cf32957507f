/*
 * Shows this object's renderer only while the NameEntered preference is missing, checking every
 * frame. Start hides the renderer so it does not appear before the first check.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class namePrompt : UnityEngine.MonoBehaviour
{
    public namePrompt()
    {
    }

    public virtual void Start()
    {
        gameObject.renderer.enabled = false;
    }

    public virtual void Update()
    {
        if (!UnityEngine.PlayerPrefs.HasKey("NameEntered"))
        {
            gameObject.renderer.enabled = true;
            return;
        }

        gameObject.renderer.enabled = false;
    }

    public new virtual void Main()
    {
    }
}
