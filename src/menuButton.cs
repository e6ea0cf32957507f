/*
 * Acts as a menu arrow: on Click it plays its sound, greys its text for 0.1 seconds and then sends
 * Forward or Backward to the target object, which menuScroll can receive. Start fills in missing
 * references and captures the text's own colour so it can be restored.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class menuButton : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject target;

    public bool forwardButton;

    public UnityEngine.Color[] colors;

    public UnityEngine.TextMesh thisText;

    public menuButton()
    {
        forwardButton = true;
    }

    public virtual void Start()
    {
        if (!target)
        {
            target = UnityEngine.GameObject.Find("target");
        }

        if (!thisText)
        {
            thisText = (UnityEngine.TextMesh)gameObject.GetComponent(typeof(UnityEngine.TextMesh));
        }

        // Any colors set in the inspector are replaced here. Index 1 keeps the text's starting
        // colour so Click can restore it after the grey flash.
        colors = new UnityEngine.Color[2];
        colors[0] = new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.5f);
        colors[1] = thisText.color;
    }

    public virtual IEnumerator Click()
    {
        if (audio)
        {
            audio.Play();
        }

        thisText.color = colors[0];
        yield return new UnityEngine.WaitForSeconds(0.1f);
        thisText.color = colors[1];
        if (forwardButton)
        {
            target.SendMessage("Forward");
        }
        else
        {
            target.SendMessage("Backward");
        }
    }

    public new virtual void Main()
    {
    }
}
