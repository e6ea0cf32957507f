/*
 * Drives an enemy car with its own drift steering while a NavMeshAgent only plans the route; Start
 * turns off the agent's control of position and rotation. Each frame, AimPlayer compares the
 * agent's desired velocity with the car's heading and sets goLeft or goRight. Update turns the
 * steering into rotation, updates a lagging velocity curVel through friction, moves the transform
 * and feeds the position back to the agent. TracePlayer points the agent at the player, a waypoint
 * or the start point. CollisionCheck then runs an overlap sphere, and the first real hit leads to
 * Respawn or Bump.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class carAi2ByValdaza : MonoBehaviour
{
	public bool respawn = true;

	private Vector3 crashSpot;

	private Quaternion crashRotation;

	public GameObject crashedCar;

	public Vector3 startpoint;

	public float collisionRadius = 1.1f;

	public NavMeshAgent navMeshComponent;

	public float tracingFrequency = 0.1f;

	private bool bump;

	public bool useWaypoints;

	public GameObject exploPrefab;

	public Transform[] waypoints;

	private int currentWaypoint;

	public float closeDist = 2f;

	public float sight = 6f;

	public bool facingObstacle;

	public float top = 7f;

	public float right = 12f;

	public float bottom = -7f;

	public float left = -12f;

	public Transform player;

	public bool noSkidmarks;

	public ParticleSystem skidRight;

	public ParticleSystem skidLeft;

	private float turnAngle;

	private Vector3 curVel = Vector3.zero;

	private float steer;

	private float initSpeed;

	private float targetSpeed;

	public bool goRight;

	public bool goLeft;

	public float speed = 5f;

	public float acceleration = 1.1f;

	public float deceleration = 0.1f;

	public float turnSpeed = 180f;

	public bool smoothRotate = true;

	public float angleLimit = 81f;

	public float aimLimit = 0.5f;

	public int rotationMultiplier = 30;

	private float initFriction = 1f;

	public float sideFriction = 0.99f;

	public float friction = 1f;

	public virtual void Start()
	{
		startpoint = transform.position;
		Enemy.Calculate(1);
		navMeshComponent.updatePosition = false;
		navMeshComponent.updateRotation = false;
		// Int Range excludes its maximum, so priorities fall between 10 and 79 and nearby cars
		// differ in who gives way.
		navMeshComponent.avoidancePriority = UnityEngine.Random.Range(10, 80);
		if (!player)
		{
			player = GameObject.FindWithTag("Player").transform;
		}
		initSpeed = speed;
		targetSpeed = initSpeed;
		// Speed starts at zero and ramps up toward the agent's desired speed in Update.
		speed = 0f;
		initFriction = friction;
		InvokeRepeating("TracePlayer", 0.1f, tracingFrequency);
	}

	public virtual void Update()
	{
		if (bump)
		{
			goRight = false;
			goLeft = false;
		}
		else
		{
			float driftAngle = Vector3.Angle(curVel, transform.forward);
			if (goRight)
			{
				// Mathf.Lerp clamps its factor to 1; at 60 fps, 0.0167 × 180 ≈ 3, so steer reaches
				// full lock in one frame.
				steer = Mathf.Lerp(steer, 1f, Time.deltaTime * turnSpeed);
				if (!(driftAngle >= angleLimit) && !(driftAngle <= -angleLimit))
				{
					// Below the drift limit, friction moves slowly (rate 0.1) toward steer² ×
					// sideFriction, which is 0.99 at full lock.
					friction = Mathf.Lerp(friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
				}
				else
				{
					friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
				}
			}
			else if (goLeft)
			{
				steer = Mathf.Lerp(steer, -1f, Time.deltaTime * turnSpeed);
				if (!(driftAngle >= angleLimit) && !(driftAngle <= -angleLimit))
				{
					friction = Mathf.Lerp(friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
				}
				else
				{
					friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
				}
			}
			else
			{
				if (smoothRotate)
				{
					steer = Mathf.Lerp(steer, 0f, Time.deltaTime * turnSpeed);
				}
				else
				{
					steer = 0f;
				}
				friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
			}
			turnAngle = steer * turnSpeed;
			transform.Rotate(Vector3.up * turnAngle * Time.deltaTime * rotationMultiplier);
			Vector3 target = transform.forward * friction;
			// The blend factor is friction² × deltaTime; at friction 1 and 60 fps that is about
			// 0.0167, so lower friction makes the velocity trail the heading longer.
			curVel = Vector3.Lerp(curVel, target, friction * friction * Time.deltaTime);
			if (Score.gameOver)
			{
				speed = Mathf.Lerp(speed, 4f, Time.deltaTime);
			}
			else if (facingObstacle)
			{
				speed = Mathf.Lerp(speed, 2f, Time.deltaTime);
			}
			else
			{
				speed = Mathf.Lerp(speed, navMeshComponent.desiredVelocity.magnitude, Time.deltaTime * 0.7f);
			}
			if (!noSkidmarks)
			{
				// Skid particles emit on hard steering or while curVel is shorter than 0.8 ×
				// friction; squared lengths are compared, so at friction 1 the threshold is 0.64.
				if (steer > 0.7f || steer < -0.7f || !(curVel.sqrMagnitude >= friction * 0.8f * (friction * 0.8f)))
				{
					skidRight.emissionRate = 25f;
					skidLeft.emissionRate = 25f;
				}
				else
				{
					skidRight.emissionRate = 0f;
					skidLeft.emissionRate = 0f;
				}
			}
			transform.Translate(curVel * speed * Time.deltaTime, Space.World);
			// The agent plans its way from where the car is, not from its own simulated point.
			navMeshComponent.nextPosition = transform.position;
			if (useWaypoints)
			{
				Way();
			}
			AimPlayer();
			CollisionCheck(transform.position, collisionRadius);
		}
	}

	public virtual void TracePlayer()
	{
		// While an obstacle is ahead, the destination is left as it was.
		if (!bump && !facingObstacle)
		{
			if (Score.gameOver)
			{
				if (navMeshComponent)
				{
					navMeshComponent.destination = startpoint;
				}
			}
			else if (navMeshComponent)
			{
				navMeshComponent.destination = player.position;
			}
		}
	}

	public virtual void Way()
	{
		Vector3 toWaypoint = waypoints[currentWaypoint].position - transform.position;
		float sqrMagnitude = toWaypoint.sqrMagnitude;
		// Compares squared lengths; with closeDist 2, the car moves on once it is within 2 units
		// of the waypoint, wrapping to the first after the last.
		if (!(sqrMagnitude >= closeDist * closeDist))
		{
			if (currentWaypoint < waypoints.Length - 1)
			{
				currentWaypoint++;
			}
			else
			{
				currentWaypoint = 0;
			}
		}
		// Overwrites player with the current waypoint, so TracePlayer then steers toward the
		// waypoint.
		player = waypoints[currentWaypoint];
	}

	public virtual void AimPlayer()
	{
		Vector3 desiredVelocity = navMeshComponent.desiredVelocity;
		Debug.DrawRay(transform.position, desiredVelocity, Color.green);
		float bearing = Vector3.Angle(desiredVelocity, transform.forward);
		// The sign of the cross product's y gives the bearing a side; for example, a bearing of 10
		// is above aimLimit 0.5 and steers left, and within ±0.5 the car does not steer.
		if (Vector3.Cross(desiredVelocity, transform.forward).y < 0f)
		{
			bearing = 0f - bearing;
		}
		if (bearing > aimLimit)
		{
			goLeft = true;
			goRight = false;
		}
		else if (bearing < 0f - aimLimit)
		{
			goRight = true;
			goLeft = false;
		}
		else
		{
			goRight = false;
			goLeft = false;
		}
	}

	public virtual void CheckObstacles()
	{
		Debug.DrawRay(transform.position, transform.forward * sight, Color.blue);
		facingObstacle = false;
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(transform.position, transform.forward, out hitInfo, sight))
		{
			facingObstacle = true;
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
				if (!bump)
				{
					if (respawn)
					{
						// Respawn sets bump before its first yield, so later overlaps in this loop
						// do not trigger again.
						StartCoroutine(Respawn());
					}
					else
					{
						Bump();
					}
				}
			}
		}
	}

	public virtual void Bump()
	{
		bump = true;
		// Constraints are freed and the car is pushed upward; the skid emitters are unparented so
		// they stay where the car crashed.
		rigidbody.AddForce(Vector3.up * 1000);
		skidRight.emissionRate = 0f;
		skidLeft.emissionRate = 0f;
		skidRight.transform.parent = null;
		skidLeft.transform.parent = null;
		Score.Add(1);
		Enemy.Calculate(-1);
		rigidbody.constraints = RigidbodyConstraints.None;
		if (!respawn)
		{
			// A car that will not respawn becomes "Explodable", so other cars' collision checks
			// send it "Splode".
			gameObject.AddComponent(typeof(explode));
			gameObject.tag = "Explodable";
		}
		if (exploPrefab)
		{
			UnityEngine.Object.Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90f, 0f, 0f));
		}
		if (crashedCar)
		{
			UnityEngine.Object.Instantiate(crashedCar, transform.position, transform.rotation);
		}
	}

	public virtual IEnumerator Respawn()
	{
		bump = true;
		if (collider)
		{
			collider.enabled = false;
		}
		rigidbody.isKinematic = true;
		if (!PlayerPrefs.HasKey("OfficerDown"))
		{
			PlayerPrefs.SetInt("OfficerDown", 1);
		}
		Score.Add(1);
		Enemy.Calculate(-1);
		navMeshComponent.enabled = false;
		if (audio)
		{
			audio.Play();
		}
		if (exploPrefab)
		{
			UnityEngine.Object.Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90f, 0f, 0f));
		}
		if (crashedCar)
		{
			UnityEngine.Object.Instantiate(crashedCar, transform.position, transform.rotation);
		}
		// The car is moved home and its waypoint index reset before the random 0.6 to 2.2 second
		// wait, then physics, agent and count are restored.
		transform.position = startpoint;
		currentWaypoint = 0;
		float odotus = UnityEngine.Random.Range(0.6f, 2.2f);
		yield return new WaitForSeconds(odotus);
		navMeshComponent.enabled = true;
		navMeshComponent.ResetPath();
		if (collider)
		{
			collider.enabled = true;
		}
		rigidbody.isKinematic = false;
		bump = false;
		Enemy.Calculate(1);
	}

	public virtual void Destroyed()
	{
		skidRight.emissionRate = 0f;
		skidLeft.emissionRate = 0f;
		// Emission stops and each emitter gets destroySoon and leaves the car's hierarchy.
		skidRight.gameObject.AddComponent(typeof(destroySoon));
		skidLeft.gameObject.AddComponent(typeof(destroySoon));
		skidRight.transform.parent = null;
		skidLeft.transform.parent = null;
	}

	public virtual void Main()
	{
	}
}
