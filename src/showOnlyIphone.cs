/*
 * Hides its object at Awake by destroying any collider and turning off the renderer, on every
 * platform.
 */
using UnityEngine;
using System;

[Serializable]
public class showOnlyIphone : MonoBehaviour
{
    public virtual void Awake()
    {
        if (this.collider) Destroy(this.collider);
        this.gameObject.renderer.enabled = false;
    }
}
