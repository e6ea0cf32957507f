/*
 * Kills a zombie on contact with the player, or with an enemy moving at more than 0.01 relative
 * speed; player kills add value to the score and leave bloodStain, other kills leave bloodStain2.
 */
using UnityEngine;

[System.Serializable]
public class zombieKill : MonoBehaviour {

	public GameObject bloodStain;
	public GameObject bloodStain2;
	public float particleHeight = 0.01f;
	public int particleRot = 90;
	public int value;
	private 	 bool player;
	private bool killed;
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player"){
			player = true;
			Kill();
		} else if (collision.gameObject.tag == "Enemy") {
			// Resting contact with another enemy at near-zero relative speed does not kill.
			if (collision.relativeVelocity.magnitude <= 0.01f) {
				return;
			} else {
			Kill();
		  }
		}
	}


	public virtual void Kill() {
		// Only the first kill counts; the object is removed at the end of the frame.
		if (killed) return;
		killed = true;
		if(player){
    		Score.ZombieScore(value);
			if (bloodStain){
        		// The stain goes at particleHeight under the zombie, rotated particleRot degrees
        		// about x.
        		Instantiate(bloodStain, new Vector3(transform.position.x, particleHeight, transform.position.z),Quaternion.Euler(particleRot, 0, 0));
			}
			} else {
				if (bloodStain2){
				    Instantiate(bloodStain2, new Vector3(transform.position.x, particleHeight, transform.position.z),Quaternion.Euler(particleRot, 0, 0));
			}
		}
    	Zombie.Calculate(-1);
    	Destroy(gameObject);
	}
}
