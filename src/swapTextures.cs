/*
 * Cycles the material's main texture through frames at framesPerSecond; at 2 fps and 3.7 s the
 * index is 7, which wraps to 1 with three frames.
 */
using UnityEngine;
using System;

[Serializable]
public class swapTextures : MonoBehaviour
{
    public Texture2D[] frames;
    public Texture2D[] altFrames;
    public float framesPerSecond = 2f;
    private int random;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        int index = 0;
        index = (int)(Time.time * framesPerSecond);
        index %= frames.Length;
        this.renderer.material.mainTexture = frames[index];
    }
}
