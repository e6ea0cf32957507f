/*
 * Cycles the stored ESpeed preference through min..max on each click and redraws it on a TextMesh
 * every frame. Start seeds 16 if the key is missing. Click adds step and wraps to min once the
 * value leaves the range.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class buttonESpeed1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Material[] materials;

    public UnityEngine.TextMesh teksti;

    public float min;

    public float max;

    public float step;

    public buttonESpeed1()
    {
        min = 3f;
        max = 20f;
        step = 1f;
    }

    public virtual void Start()
    {
        if (!UnityEngine.PlayerPrefs.HasKey("ESpeed"))
        {
            UnityEngine.PlayerPrefs.SetFloat("ESpeed", 16);
        }
    }

    public virtual void Update()
    {
        teksti.text = "ESpeed:\n" + RuntimeServices.op_Addition("", UnityEngine.PlayerPrefs.GetFloat("ESpeed"));
    }

    public virtual void Click()
    {
        renderer.material = materials[1];
        if (audio)
        {
            audio.Play();
        }

        renderer.material = materials[0];
        var setthis = UnityEngine.PlayerPrefs.GetFloat("ESpeed") + step;
        setthis = UnityEngine.Mathf.Round((setthis * 100f)) / 100f;
        UnityEngine.PlayerPrefs.SetFloat("ESpeed", setthis);
        // Example with the defaults: 20 plus 1 gives 21, which is above max, so the value resets
        // to 3. A stored value below 3 also jumps to 3.
        if ((UnityEngine.PlayerPrefs.GetFloat("ESpeed") < min) || ((UnityEngine.PlayerPrefs.GetFloat("ESpeed") > max)))
        {
            UnityEngine.PlayerPrefs.SetFloat("ESpeed", min);
        }
    }

    public virtual void Main()
    {
    }
}
