/*
 * Each frame for duration seconds, bumps every Enemy-tagged collider within 2 units and plays the
 * attached audio for each hit. After that, only this component is removed.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class godmodeForce : MonoBehaviour
{
    private float distance = 2.0f;
    public float duration = 2.5f;
    public virtual void Start()
    {
        // Destroying this script rather than the game object leaves the object in place after the
        // effect ends.
        Destroy(this, duration);
    }

    public virtual void Update()
    {
        KillEnemiesNearby(this.transform.position, distance);
    }

    public virtual void KillEnemiesNearby(Vector3 location, float radius)
    {
        var objectsInRange = Physics.OverlapSphere(location, radius);

        foreach (Collider col in objectsInRange)
        {
            if (col.gameObject.tag == "Enemy")
            {
                if (this.audio)
                    this.audio.Play();
                // SendMessage with default options needs a receiver such as Bump; if none exists,
                // Unity logs an error.
                col.gameObject.SendMessage("Bump");
            }
        }
    }
}
