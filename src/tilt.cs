/*
 * Leans the object around its local z axis by tiltAngle toward the held left or right button,
 * easing back to level when neither is held.
 */
using UnityEngine;

[System.Serializable]
public class tilt : MonoBehaviour {

	public float smooth = 2.0f;
	public float tiltAngle = 30.0f;
	public float tilttaus;
	
	//controls
	public virtual void Update() {
			if (getButtons.right) {
				tilttaus = 1;
			} else if (getButtons.left) {
				tilttaus = -1;
			} else {
				tilttaus = 0;
			}

		float tiltAroundZ = tilttaus * tiltAngle;
		var target = Quaternion.Euler (0, 0, tiltAroundZ);
		transform.localRotation = Quaternion.Slerp (transform.localRotation, target, Time.deltaTime * smooth);
	}
}
