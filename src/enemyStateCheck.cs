/*
 * Freezes an enemy's rigidbody once it has come to rest and unfreezes it when bumped. Every 0.02
 * seconds it compares the position with the previous sample; Bump undoes the freeze.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class enemyStateCheck : MonoBehaviour
{
    private Vector3 prevPosition;
    private float enemyDeathTime;
    private float afterlifeTime = 1.6f;
    public bool saaLiikkua = true;
    public virtual void Start()
    {
        enemyDeathTime = Time.time;
        prevPosition = this.transform.position;
        // Without a rigidbody, no checks are scheduled.
        if (this.rigidbody)
            InvokeRepeating("EnemyStateCheck", 0.02f, 0.02f);
    }

    public virtual void EnemyStateCheck()
    {
        // Freezes only when moving is allowed, the object moved less than 0.1 units since the last
        // sample (0.01 squared), and more than 1.6 seconds have passed since Start.
        if (saaLiikkua && !(Vector3.SqrMagnitude(this.transform.position - prevPosition) >= 0.01f) && !(Time.time <= enemyDeathTime + afterlifeTime))
        {
            this.rigidbody.isKinematic = true;
            saaLiikkua = false;
        }
        prevPosition = this.transform.position;
    }

    public virtual void Bump()
    {
        if (!saaLiikkua)
        {
            this.rigidbody.isKinematic = false;
            saaLiikkua = true;
        }
    }
}
