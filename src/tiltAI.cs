/*
 * Leans an object around local z according to how fast it turns about y, measured as the yaw
 * change since the previous frame.
 */
using UnityEngine;

[System.Serializable]
public class tiltAI : MonoBehaviour {
	
	public Vector3 prevRot;
	public float deltaRot;
	public float smooth = 2.0f;
	public float tiltAngle = 30.0f;
	public float tilttaus;
	public bool disabled;
	
	public virtual void Start () {
		prevRot = transform.eulerAngles;
	}

	
	public virtual void Update() {
		if (disabled){
			return;
		}
		deltaRot = transform.eulerAngles.y - prevRot.y;
		// Wrapping keeps the change within -180 to 180, so turning from 359 to 1 reads as +2, not
		// -358.
		if (deltaRot>180) deltaRot -= 360;
		if (deltaRot<-180) {deltaRot+=360;}
		if (deltaRot>0.5f){
				// Turns of 20 degrees or more in one frame count as jumps and give no lean.
				if (deltaRot<20){
					tilttaus = 1;			
				} else {
					tilttaus = 0;
				}
			} else if (deltaRot<-0.5f) {
				if (deltaRot>-20){
					tilttaus = -1;
				 }else {
					tilttaus = 0;
				}
			} else {
				tilttaus = 0;
			}
		float tiltAroundZ = tilttaus * tiltAngle;
		var target = Quaternion.Euler (0, 0, tiltAroundZ);
		transform.localRotation = Quaternion.Slerp (transform.localRotation, target, Time.deltaTime * smooth);
		prevRot = transform.eulerAngles;
	}
}
