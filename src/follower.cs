/*
 * A follower that places itself zOffset units along the target's direction of travel. Each
 * LateUpdate it either snaps or lerps there, and it stops moving once the game is over.
 * ChangeSmoothness randomly varies the lerp speed around its starting value.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class follower : MonoBehaviour
{
    public Transform target;
    public float xOffset;
    public float height;
    public float zOffset;
    public Vector3 targetPrevPos;
    public bool smooth;
    public float smoothSpeed = 3.5f;
    public float delay = 6.0f;
    private float origSpeed;
    private Vector3 dir;
    private Vector3 wantedPos;
    public virtual void Start()
    {
        if (!target)
            target = GameObject.FindWithTag("Player").transform;
        origSpeed = smoothSpeed;
        // At start there is no previous position, so the direction is taken from the world origin
        // to the target.
        dir = target.position;
        dir.Normalize();
        wantedPos = target.position + dir * zOffset;
        this.transform.position = wantedPos;
    }

    public virtual void LateUpdate()
    {
        if (Score.gameOver)
            return;

        // If the target did not move, Normalize yields a zero vector and the wanted position is
        // the target itself.
        dir = target.position - targetPrevPos;
        dir.Normalize();
        wantedPos = target.position + dir * zOffset;
        if (!smooth)
            this.transform.position = wantedPos;
        else
            this.transform.position = Vector3.Lerp(this.transform.position, wantedPos, Time.deltaTime * smoothSpeed);
        targetPrevPos = target.position;
    }

    public virtual void ChangeSmoothness()
    {
        float offset = 0;
        float delta = 0.1f;
        delta = 0 + origSpeed / 8;
        // For example, origSpeed 3.5 gives an offset within about ±0.44, so smoothSpeed stays
        // between roughly 3.06 and 3.94.
        offset = UnityEngine.Random.Range(-delta, delta);
        smoothSpeed = origSpeed + offset;
    }
}
