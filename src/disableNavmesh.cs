/*
 * Stops the NavMeshAgent from moving or rotating the transform, so the agent still plans paths but
 * leaves the transform to other code.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class disableNavmesh : MonoBehaviour
{
    public NavMeshAgent navMeshComponent;
    public virtual void Start()
    {
        if (!navMeshComponent)
            navMeshComponent = (NavMeshAgent) this.gameObject.GetComponent(typeof(NavMeshAgent));
        navMeshComponent.updatePosition = false;
        navMeshComponent.updateRotation = false;
    }
}
