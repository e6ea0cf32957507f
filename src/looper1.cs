/*
 * Shuttles a NavMeshAgent between startTarget and endTarget. The change flag picks the leg and
 * flips whenever the agent comes within 5 units of its current destination.
 */
using System;
using UnityEngine;

[System.Serializable]
public class looper1 : MonoBehaviour
{
	public NavMeshAgent navMeshComponent;

	public Transform startTarget;
	public Transform endTarget;
	public bool change;
	private float dist;

	public virtual void Update()
	{
		if (!change)
		{
			Vector3 toTarget = navMeshComponent.destination - transform.position;
			// The squared length avoids a square root, so a value under 25 means closer than 5
			// units.
			dist = toTarget.sqrMagnitude;
			if (dist < 25) change = true;
		}
		else
		{
			Vector3 toTarget = navMeshComponent.destination - transform.position;
			dist = toTarget.sqrMagnitude;
			if (dist < 25) change = false;
		}
		// With change false, as it starts, the agent heads to endTarget first.
		if (change) navMeshComponent.destination = startTarget.position;
		else navMeshComponent.destination = endTarget.position;
	}

	public virtual void Main()
	{
	}
}
