using UnityEngine;

/// <summary>
/// A looping civilian car's route ends; route and looper set them, and the car heads for its
/// endpoint when it starts.
/// </summary>
[System.Serializable]
public class civilianAInavmesh : MonoBehaviour {
	
	public NavMeshAgent navMeshComponent;
	public Transform startpoint;
	public Transform endpoint;
	
	public virtual void Start () {
		if (!navMeshComponent)
			navMeshComponent = (NavMeshAgent)GetComponent (typeof(NavMeshAgent));
		if (endpoint)
			navMeshComponent.destination = endpoint.position;
	}
}
