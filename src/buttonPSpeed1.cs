/*
 * Cycles the stored PSpeed preference through min..max on each click and redraws it on a TextMesh
 * every frame. Start seeds 5 when the key is missing. Click adds step, rounds to two decimals and
 * wraps to min when the result leaves the range.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class buttonPSpeed1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Material[] materials;

    public UnityEngine.TextMesh teksti;

    public float min;

    public float max;

    public float step;

    public buttonPSpeed1()
    {
        min = 3f;
        max = 20f;
        step = 1f;
    }

    public virtual void Start()
    {
        if (!UnityEngine.PlayerPrefs.HasKey("PSpeed"))
        {
            UnityEngine.PlayerPrefs.SetFloat("PSpeed", 5);
        }
    }

    public virtual void Update()
    {
        teksti.text = "PSpeed:\n" + RuntimeServices.op_Addition("", UnityEngine.PlayerPrefs.GetFloat("PSpeed"));
    }

    public virtual void Click()
    {
        renderer.material = materials[1];
        if (audio)
        {
            audio.Play();
        }

        renderer.material = materials[0];
        var setthis = UnityEngine.PlayerPrefs.GetFloat("PSpeed") + step;
        setthis = UnityEngine.Mathf.Round((setthis * 100f)) / 100f;
        UnityEngine.PlayerPrefs.SetFloat("PSpeed", setthis);
        // With the defaults, starting at 5 it takes 15 clicks to reach 20. The sixteenth click
        // gives 21 and resets the value to 3.
        if ((UnityEngine.PlayerPrefs.GetFloat("PSpeed") < min) || ((UnityEngine.PlayerPrefs.GetFloat("PSpeed") > max)))
        {
            UnityEngine.PlayerPrefs.SetFloat("PSpeed", min);
        }
    }

    public virtual void Main()
    {
    }
}
