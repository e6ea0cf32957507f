/*
 * Cycles the stored Friction preference between min and max on each click and shows it every frame
 * after a FRICTION label. Start seeds 0.95 when the key is absent.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class buttonMenuFriction1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Material[] materials;

    public UnityEngine.TextMesh teksti;

    public float min;

    public float max;

    public float step;

    public buttonMenuFriction1()
    {
        min = 0.3f;
        max = 1f;
        step = 0.05f;
    }

    public virtual void Start()
    {
        if (!UnityEngine.PlayerPrefs.HasKey("Friction"))
        {
            UnityEngine.PlayerPrefs.SetFloat("Friction", 0.95f);
        }
    }

    public virtual void Update()
    {
        teksti.text = RuntimeServices.op_Addition("FRICTION: ", UnityEngine.PlayerPrefs.GetFloat("Friction"));
    }

    public virtual void Click()
    {
        renderer.material = materials[1];
        if (audio)
        {
            audio.Play();
        }

        renderer.material = materials[0];
        var setthis = UnityEngine.PlayerPrefs.GetFloat("Friction") + step;
        // Multiplying by 100, rounding and dividing keeps the value at two decimals, so repeated
        // 0.05 float adds land on 1 rather than a near-1 value that might compare above max.
        setthis = UnityEngine.Mathf.Round((setthis * 100f)) / 100f;
        UnityEngine.PlayerPrefs.SetFloat("Friction", setthis);
        // From 1.0 the next click gives 1.05, which is above max, so the value wraps to 0.3.
        if ((UnityEngine.PlayerPrefs.GetFloat("Friction") < min) || ((UnityEngine.PlayerPrefs.GetFloat("Friction") > max)))
        {
            UnityEngine.PlayerPrefs.SetFloat("Friction", min);
        }
    }

    public virtual void Main()
    {
    }
}
