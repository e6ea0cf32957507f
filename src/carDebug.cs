/*
 * Moves the object forward at a constant speed every frame and turns it by a steer value that
 * eases toward full left or right while input is held. When Score.poisoned is set, left and right
 * input are swapped.
 */
using UnityEngine;

[System.Serializable]
public class carDebug : MonoBehaviour {
	
	public float 	 speed = 5;
	private 	float steer;
	public float 	 turnSpeed = 5;
	private 	float turnAngle;
	private 	Vector3 curVel = Vector3.zero;
			
	public virtual void Start () {
	}
	
	public virtual void Update (){		
		Handling();
		turnAngle = steer*turnSpeed;
		transform.Rotate(Vector3.up*turnAngle*Time.deltaTime*30);
		transform.Translate(Vector3.forward*speed*Time.deltaTime, Space.Self);		
	}
		
	public virtual void Handling (){
		if (getButtons.right || Input.GetAxis("Horizontal") > 0) {
			if (!Score.poisoned){
				steer = Mathf.Lerp(steer, 1, Time.deltaTime * turnSpeed);
			} else {
				steer = Mathf.Lerp(steer, -1, Time.deltaTime * turnSpeed);
			}
		}else if (getButtons.left || Input.GetAxis("Horizontal") < 0) {
			if (!Score.poisoned){
				steer = Mathf.Lerp(steer, -1, Time.deltaTime * turnSpeed);
			} else {
				steer = Mathf.Lerp(steer, 1, Time.deltaTime * turnSpeed);
			}
		}else{
			// Releasing input drops steering straight to zero instead of easing back.
			steer = 0;
		}
	}
}
