/*
 * Drives an enemy car toward the player with a NavMeshAgent until it hits something, then swaps it
 * for an explosion and a wreck and deactivates it. Start reads the agent speed from the "ESpeed"
 * preference and schedules TracePlayer, which refreshes the agent's destination every
 * tracingFrequency seconds. Update picks one mode each frame: crashed, crashing, slowing after
 * game over, driving straight while facingObstacle is set, or following the agent.
 * OnCollisionEnter only sets bump, and Bump then runs from Update on the next frame;
 * CollisionCheck instead calls Bump at once.
 */
using System;
using UnityEngine;

[Serializable]
public class carAInavmesh : MonoBehaviour
{
	private float collisionRadius;

	public float nopeus;

	public bool facingObstacle;

	public GameObject crashedCar;

	private Vector3 startSpot;

	private Vector3 crashSpot;

	private Quaternion crashRotation;

	public tiltAI tilttaus;

	public NavMeshAgent navMeshComponent;

	public Transform player;

	private bool bump;

	private bool crash;

	public GameObject exploPrefab;

	public ParticleSystem smokePrefab;

	public float tracingFrequency;

	private int moveSpeed;

	public float curSpeed;

	public carAInavmesh()
	{
		this.collisionRadius = 1.1f;
		this.tracingFrequency = 0.1f;
		this.moveSpeed = 12;
	}

	public virtual void Start()
	{
		this.startSpot = transform.position;
		if (!player)
		{
			player = GameObject.FindWithTag("Player").transform;
		}
		if (!navMeshComponent)
		{
			navMeshComponent = (NavMeshAgent)gameObject.GetComponent(typeof(NavMeshAgent));
		}
		if (!smokePrefab)
		{
			smokePrefab = (ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem));
		}
		if (!PlayerPrefs.HasKey("ESpeed"))
		{
			// A missing speed preference is stored as 16 first, so the read below finds a value.
			PlayerPrefs.SetFloat("ESpeed", 16);
		}
		navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
		InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
		// Adds one to the enemy count; Bump subtracts it again when the car crashes.
		Enemy.Calculate(1);
	}

	public virtual void Update()
	{
		if (crash)
		{
			return;
		}
		if (bump)
		{
			Bump();
		}
		else if (Score.gameOver)
		{
			if (navMeshComponent && navMeshComponent.speed > 0)
			{
				// Slows by 10 units per second while the speed is positive, so a car at the
				// default 16 stops in about 1.6 seconds.
				navMeshComponent.speed -= Time.deltaTime * 10;
			}
		}
		else if (facingObstacle)
		{
			// With the agent off, the car drives straight ahead at nopeus, the speed last sampled
			// from the agent.
			navMeshComponent.enabled = false;
			transform.Translate(transform.forward * nopeus * Time.deltaTime, Space.World);
		}
		else
		{
			// Speed is sampled only while the agent is enabled, so the value used for straight
			// driving comes from agent movement.
			if (navMeshComponent.enabled)
			{
				nopeus = navMeshComponent.velocity.magnitude;
			}
			navMeshComponent.enabled = true;
		}
	}

	public virtual void CollisionCheck(Vector3 location, float radius)
	{
		Collider[] overlaps = Physics.OverlapSphere(location, radius);
		for (int i = 0; i < overlaps.Length; i++)
		{
			Collider collider = overlaps[i];
			if (collider.gameObject.layer != 8 && collider.gameObject.layer != 11 && collider.gameObject != gameObject)
			{
				if (collider.gameObject.tag == "Explodable")
				{
					collider.gameObject.SendMessage("Splode");
				}
				// The bump guard lets only the first overlapping collider start the crash.
				if (!bump)
				{
					bump = true;
					Bump();
				}
			}
		}
	}

	public virtual void CheckObstacles()
	{
		float maxDistance = 3.5f;
		facingObstacle = false;
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(transform.position, transform.forward, out hitInfo, maxDistance))
		{
			facingObstacle = true;
		}
		else
		{
			facingObstacle = false;
		}
	}

	public virtual void TracePlayer()
	{
		// After a bump or game over, the destination is left unchanged.
		if (!bump && !Score.gameOver && navMeshComponent)
		{
			navMeshComponent.destination = player.position;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.layer != 8 && collision.gameObject.layer != 11)
		{
			if (collision.gameObject.tag == "Explodable")
			{
				collision.gameObject.SendMessage("Splode");
			}
			bump = true;
		}
	}

	public virtual void Bump()
	{
		// Setting crash makes this block run once, even though Update and CollisionCheck can both
		// reach it.
		if (bump && !crash)
		{
			crash = true;
			bump = false;
			navMeshComponent.ResetPath();
			// The agent component is removed, so the car cannot drive again.
			UnityEngine.Object.Destroy(navMeshComponent);
			if (rigidbody)
			{
				rigidbody.isKinematic = true;
			}
			if (!PlayerPrefs.HasKey("OfficerDown"))
			{
				PlayerPrefs.SetInt("OfficerDown", 1);
			}
			Score.Add(1);
			Enemy.Calculate(-1);
			if (tilttaus)
			{
				tilttaus.disabled = true;
			}
			// The explosion is spawned only while the renderer is visible to a camera.
			if (renderer.isVisible)
			{
				UnityEngine.Object.Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90f, 0f, 0f));
			}
			if (crashedCar)
			{
				UnityEngine.Object.Instantiate(crashedCar, transform.position, transform.rotation);
			}
			gameObject.SetActive(false);
		}
	}

	public virtual float KineticEnergy(Rigidbody rb)
	{
		// Uses 0.5 × mass × speed²; for example, mass 1000 at speed 10 gives 0.5 × 1000 × 100 =
		// 50000.
		return 0.5f * rb.mass * Mathf.Pow(rb.velocity.magnitude, 2f);
	}

	public virtual void Main()
	{
	}
}
