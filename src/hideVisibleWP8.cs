/*
 * On Windows Phone 8, removes the collider and hides the renderer at Awake, so the object cannot
 * be seen or touched there.
 */
using System;

[Serializable]
public class hideVisibleWP8 : UnityEngine.MonoBehaviour
{
    public virtual void Awake()
    {
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WP8Player)
        {
            if (this.collider)
                UnityEngine.Object.Destroy(this.collider);
            this.gameObject.renderer.enabled = false;
        }
    }
}
