/*
 * Launches a car on the first hit by anything not tagged Ground or Score. It adds a 500-mass
 * Rigidbody if missing, then applies an explosion force from the hitter's position.
 */
using UnityEngine;

[System.Serializable]
public class carExploder : MonoBehaviour { //CAR EXPLODER
	
	private bool bump;
	private Transform bumper;
	public float impakti;
	public Vector3 suunta;

    
    public void OnCollisionEnter(Collision collision){
		suunta = collision.gameObject.transform.forward;
        impakti = collision.relativeVelocity.magnitude;

		if (!bump && collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Score") {
			bumper = collision.gameObject.transform;
			Bump ();
		}
    }
	
	
	public void Bump (){
		bump = true;
		
		if (!gameObject.GetComponent (typeof(Rigidbody))) {
			gameObject.AddComponent (typeof(Rigidbody));
			gameObject.rigidbody.mass = 500;
		}
		gameObject.rigidbody.AddExplosionForce (65000, bumper.position, 5, 3);
	}
}
