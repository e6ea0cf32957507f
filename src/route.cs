/*
 * Gives looper and carAI the same start and end targets, turns to face the end point, and sends
 * the NavMeshAgent there.
 */
using UnityEngine;

public class route : MonoBehaviour {
	
	public looper looper;
	
	public civilianAInavmesh carAI;
	
	public NavMeshAgent navMeshComponent;
	

	
	public void Route (Transform alku, Transform loppu)
	{
		looper.startTarget=alku;
		looper.endTarget=loppu;
		carAI.startpoint=alku;
		carAI.endpoint=loppu;
		transform.LookAt(loppu);
		navMeshComponent.destination=loppu.position;
		

		
	}
	
}
