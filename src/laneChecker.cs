/*
 * Every delay seconds, moves the object's x position to the next entry in lanes, wrapping to the
 * first after the last.
 */
using UnityEngine;

[System.Serializable]
public class laneChecker : MonoBehaviour {

	public bool x;
	public bool y;
	public bool z;
	public float[] lanes;
	public float delay = 0.7f;
	private int i;
	
	public virtual void Start () {
			InvokeRepeating("ChangeLane", delay, delay);
	}
	
	public virtual void ChangeLane () {
		Vector3 pos = transform.position;
		pos.x = lanes[i];
	    transform.position = pos;
	    i++;
	    if (i >= lanes.Length) i = 0;
	}
}
