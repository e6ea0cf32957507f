/*
 * Drives an enemy along the navmesh toward the object tagged Player, halts it to fire projectiles
 * once within shootDist, and turns its turret toward the player in LateUpdate. Update traces
 * before shooting, so Fire's zero speed overrides the moveSpeed that TracePlayer set in the same
 * frame. Tracing, shooting and aiming stop once Score.gameOver is set.
 */
using UnityEngine;

[System.Serializable]
public class tankAInavmesh : MonoBehaviour {

	public NavMeshAgent navMeshComponent;
	public Transform player;
	private 	 bool bump;
	public GameObject exploPrefab;
	public ParticleSystem smokePrefab;
	public ParticleSystem suuliekki;
	public float 	 tracingFrequency = 2.0f;
	public int 	 moveSpeed = 6;
	public Transform gunEnd;
	public GameObject ammus;
	public Transform tykki;
	public float fireRate = 0.15f;
	private float lastShot;
	public 	 bool firing;
	private float dist;
	public float shootDist = 6.0f;
	public float damping = 6.0f;
	public bool smooth = true;
	private Vector3 lookPos;
	private Quaternion rotation;
	
	public virtual void Start () {
		player = GameObject.FindWithTag("Player").transform;
		if (!navMeshComponent){
			navMeshComponent = (NavMeshAgent)gameObject.GetComponent(typeof(NavMeshAgent));
		}
		if (!smokePrefab){
			smokePrefab = (ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem));
		}
		rigidbody.centerOfMass = new Vector3(0, -1.5f, 0.2f);
		navMeshComponent.speed = moveSpeed;
		// Reports this tank to Enemy.Calculate with a count of 1.
		Enemy.Calculate(1);
	}
	
	public virtual void Update () {
		if (!bump && !Score.gameOver){
			TracePlayer();
			ShootPlayer();
		} else if (Score.gameOver){
			if (navMeshComponent){
				navMeshComponent.speed = 0;			
			}
		}
	}

	public virtual void TracePlayer () {
		navMeshComponent.speed = moveSpeed;
		navMeshComponent.destination = player.position;
		navMeshComponent.updateRotation = true;
		var angleBetween = Vector3.Angle(player.position - transform.position, transform.forward);
		// The agent moves the body only while the player is within 45 degrees of its forward
		// direction; otherwise it just turns.
		if (angleBetween<45){
			navMeshComponent.updatePosition = true;
		} else {
			navMeshComponent.updatePosition = false;
		}
	}
	
	public virtual void ShootPlayer () {
		var heading = player.position - transform.position;
		dist = heading.sqrMagnitude;
		
		// Squared distances skip a square root: with shootDist 6, firing starts when the squared
		// distance is 36 or less, i.e. within 6 units.
		if (dist <= shootDist*shootDist && dist >= -(shootDist*shootDist)){
			firing = true;
		}else {
			firing = false;
		}
		if (firing){
			Fire();
		}		
	}
	
	public virtual void Fire () {
		navMeshComponent.speed = 0;
		navMeshComponent.updateRotation = false;
		// fireRate is the minimum gap in seconds between shots, so at 0.15 at most one shell
		// leaves every 0.15 seconds.
		if (Time.time > fireRate + lastShot){
			if (suuliekki){
				suuliekki.Play();
			}
			GameObject instantiatedProjectile = null;
			instantiatedProjectile = (GameObject)Instantiate(ammus, gunEnd.position, tykki.rotation);
			// The shell ignores the tank's own collider so it does not hit the tank at the muzzle.
			Physics.IgnoreCollision(instantiatedProjectile.collider, collider);
			lastShot = Time.time;
		}
	}
	
	public virtual void Bump () {
		smokePrefab.Play();
	}
	
	public virtual void LateUpdate () {
		if (!Score.gameOver && !bump){
			if (player){
				if (smooth){
					lookPos = player.position - transform.position;
					// Zeroing y keeps the turret turning only around the vertical axis.
					lookPos.y = 0;
					rotation = Quaternion.LookRotation(lookPos);
					tykki.rotation = Quaternion.Slerp(tykki.rotation, rotation, Time.deltaTime * damping);
				} else {
					tykki.LookAt(player);
				}
			}
	}
	}
}
