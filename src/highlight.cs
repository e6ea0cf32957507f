/*
 * Swaps every child renderer's material to a power-up material while godmode, poisoned or
 * bullettime is active, and restores the originals otherwise. Start caches each renderer's
 * material and colour by index, and Reset relies on the same order.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class highlight : MonoBehaviour
{
    public Material godmodeMat;
    public Material poisonedMat;
    public Material bullettimeMat;
    private Material[] origMats;
    private Color[] origCols;
    public int i = 0;
    private Component[] children;
    private int montako;
    public float duration = 1;
    private Color lerpedColor = Color.yellow;
    public virtual void Start()
    {
        children = this.GetComponentsInChildren(typeof(Renderer));

        // Counts the renderers so the caches can be sized.
        foreach (Renderer child in children)
            i++;

        montako = i;
        origMats = new Material[montako];
        origCols = new Color[montako];
        i = 0;
        foreach (Renderer rend in children)
        {
            // Reading material gives each renderer its own instance, which is kept for restoring
            // later.
            origMats[i] = rend.material;
            if (rend.material.HasProperty("_Color"))
            {
                // A material without _Color leaves its slot at the default colour.
                origCols[i] = rend.material.color;
            }
            i++;
        }
    }

    public virtual void Update()
    {
        if (Score.godmode || Score.poisoned || Score.bullettime)
            Highlight();
        else
            Reset();
    }

    public virtual void Highlight()
    {
        foreach (Renderer rend in children)
        {
            // Skid renderers keep their own material.
            if (rend.gameObject.name != "skidRight" && rend.gameObject.name != "skidLeft")
            {
                // When several effects are active, the later check wins: bullettime over poisoned
                // over godmode.
                if (Score.godmode)
                    rend.material = godmodeMat;
                if (Score.poisoned)
                    rend.material = poisonedMat;
                if (Score.bullettime)
                    rend.material = bullettimeMat;
            }
        }
    }

    public virtual void Reset()
    {
        i = 0;
        // Runs every frame while no effect is active, reassigning the cached materials and colours
        // each time.
        foreach (Renderer rend in children)
        {
            rend.material = origMats[i];
            if (rend.material.HasProperty("_Color"))
                rend.material.color = origCols[i];
            i++;
        }
    }
}
