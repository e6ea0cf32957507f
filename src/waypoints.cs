/*
 * Steps currentWaypoint through ra, wrapping to the start, once the object is within 0.15 units of
 * the current waypoint.
 */
using UnityEngine;

[System.Serializable]
public class waypoints : MonoBehaviour {

	public Transform[] ra;
	private int currentWaypoint;

	public virtual void Update () {
		float dist;
		dist = Vector3.Distance(transform.position, ra[currentWaypoint].position); 
		if (dist <= 0.15f) {
			int l = ra.Length-1;
			if (currentWaypoint < l) {
				currentWaypoint += 1;
			}else {
				currentWaypoint = 0;
			}
		}
	}
}
