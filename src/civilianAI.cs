using UnityEngine;

/// <summary>
/// A civilian car from spawnerCivilian: it drives its agent to the target it is given, counts
/// itself in Civilian while it drives, and leaves the scene when it arrives.
/// </summary>
[System.Serializable]
public class civilianAI : MonoBehaviour {
	
	public NavMeshAgent navMeshComponent;
	public Transform target;
	public float arriveDistance = 1.0f;
	private bool counted;
	
	public virtual void Start () {
		if (!navMeshComponent)
			navMeshComponent = (NavMeshAgent)GetComponent (typeof(NavMeshAgent));
	}
	
	public virtual void SetTarget (Transform newTarget) {
		target = newTarget;
		if (!navMeshComponent)
			navMeshComponent = (NavMeshAgent)GetComponent (typeof(NavMeshAgent));
		navMeshComponent.destination = target.position;
		if (!counted) {
			counted = true;
			Civilian.Calculate (1);
		}
	}
	
	public virtual void Update () {
		if (!target || !counted)
			return;
		if (navMeshComponent.remainingDistance < arriveDistance) {
			counted = false;
			Civilian.Calculate (-1);
			Destroy (gameObject);
		}
	}
}
