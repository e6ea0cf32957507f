/*
 * Steps the Sensitivity preference by 0.5 per click, wrapping to min, and shows it every frame as
 * TURNSPEED. No default is seeded here, so a missing key reads as 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class buttonMenuSensitivity : UnityEngine.MonoBehaviour
{
    public UnityEngine.Material[] materials;

    public UnityEngine.TextMesh teksti;

    public float min;

    public float max;

    public buttonMenuSensitivity()
    {
        min = 3f;
        max = 6.5f;
    }

    public virtual void Update()
    {
        teksti.text = RuntimeServices.op_Addition("TURNSPEED: ", UnityEngine.PlayerPrefs.GetFloat("Sensitivity"));
    }

    public virtual void Click()
    {
        renderer.material = materials[1];
        if (audio)
        {
            audio.Play();
        }

        renderer.material = materials[0];
        UnityEngine.PlayerPrefs.SetFloat("Sensitivity", UnityEngine.PlayerPrefs.GetFloat("Sensitivity") + 0.5f);
        // The check uses >= max, so 6.5 itself is never kept: 6.0 plus 0.5 wraps to 3. A first
        // click from 0 gives 0.5, which is below min and also becomes 3.
        if ((UnityEngine.PlayerPrefs.GetFloat("Sensitivity") < min) || ((UnityEngine.PlayerPrefs.GetFloat("Sensitivity") >= max)))
        {
            UnityEngine.PlayerPrefs.SetFloat("Sensitivity", min);
        }
    }

    public virtual void Main()
    {
    }
}
