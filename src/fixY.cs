using System;

[Serializable]
public class fixY : UnityEngine.MonoBehaviour
{
    public float y = 0;
    public virtual void Start()
    {
    }

    /// <summary>
    /// Pins world Y to y every frame; X and Z stay free.
    /// </summary>
    public virtual void Update()
    {
        float fixedY = y;

        UnityEngine.Vector3 position = this.transform.position;
        float assignedY;
        position.y = assignedY = fixedY;
        UnityEngine.Vector3 newPosition;
        this.transform.position = newPosition = position;
    }
}
