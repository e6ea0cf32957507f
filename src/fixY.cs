/*
 * Pins the object's world height to y every frame, leaving x and z free.
 */
using System;

[Serializable]
public class fixY : UnityEngine.MonoBehaviour
{
    public float y = 0;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // position is a struct copy, so it must be assigned back for the change to apply.
        UnityEngine.Vector3 position = this.transform.position;
        position.y = y;
        this.transform.position = position;
    }
}
