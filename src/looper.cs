/*
 * Loops a NavMeshAgent along one route. SetRoute stores the start and end, hands them to carAI,
 * sets the end as the destination and faces it. Update then moves the object back to the start
 * whenever less than 1 unit remains.
 */
using System;
using UnityEngine;

[System.Serializable]
public class looper : MonoBehaviour
{
	
	public NavMeshAgent navMeshComponent;

	public Transform startTarget;
	public Transform endTarget;
	public civilianAInavmesh carAI;

	public virtual void Update()
	{
		if (navMeshComponent.remainingDistance >= 1) return;
		TakaisinAlkuun();
	}

	public virtual void SetRoute(Transform alku, Transform loppu)
	{
		startTarget = alku;
		endTarget = loppu;
		carAI.startpoint = alku;
		carAI.endpoint = loppu;
		navMeshComponent.destination = loppu.position;
		transform.LookAt(loppu);
	}

	public virtual void TakaisinAlkuun()
	{
		transform.position = startTarget.position;
	}

	public virtual void Main()
	{
	}
}
