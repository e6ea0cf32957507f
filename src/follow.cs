/*
 * Locks the local rotation to its value at start, keeping the object's rotation relative to its
 * parent fixed.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class follow : MonoBehaviour
{
    public Quaternion initRot;
    public virtual void Start()
    {
        initRot = this.transform.localRotation;
    }

    public virtual void Update()
    {
        this.transform.localRotation = initRot;
    }
}
