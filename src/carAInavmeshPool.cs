/*
 * Runs a reusable enemy car that chases the player with a NavMeshAgent and is sent back to its
 * start spot instead of being destroyed. On a crash with respawn set, Bump passes position,
 * rotation, travel direction and kinetic energy to hylyt.Uusi. It then lifts the car 10 units
 * above its start spot, and PrepareRespawn and WaitUntilCourseClear retry until CheckSpot finds
 * the spot free, after which Respawn restores the car. Without respawn, Remove makes the same
 * hand-off and hides the car for good. Enemy.Calculate goes down by one on each crash and up by
 * one on Start and on each Respawn.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class carAInavmeshPool : MonoBehaviour
{
	public bool respawn = true;

	public hylyt hylyt;

	private Vector3 startSpot;

	private Quaternion startRot;

	private Vector3 crashSpot;

	private Quaternion crashRotation;

	public tiltAI tilttaus;

	public NavMeshAgent navMeshComponent;

	public Transform player;

	private bool bump;

	private float tracingFrequency = 0.2f;

	private int moveSpeed = 12;

	public float curSpeed;

	private bool startSpotOpen;

	public virtual IEnumerator Start()
	{
		startSpot = transform.position;
		startRot = transform.rotation;
		if (!player)
		{
			player = GameObject.FindWithTag("Player").transform;
		}
		if (!navMeshComponent)
		{
			navMeshComponent = (NavMeshAgent)gameObject.GetComponent(typeof(NavMeshAgent));
		}
		if (!PlayerPrefs.HasKey("ESpeed"))
		{
			PlayerPrefs.SetFloat("ESpeed", 16);
		}
		navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
		InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
		Enemy.Calculate(1);
		if (respawn)
		{
			navMeshComponent.speed = 0;
			// While respawn is set, each car waits 0.1 to 2.9 seconds at speed zero, so cars leave
			// at different moments.
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 2.9f));
			navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
		}
	}

	public virtual void TracePlayer()
	{
		// Disabling the agent in Bump or Remove is what stops tracking here.
		if (navMeshComponent && navMeshComponent.enabled)
		{
			navMeshComponent.destination = player.position;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// The bump flag blocks a second crash while the car is out of play; layer 8 and
		// "Score"-tagged objects are ignored.
		if (!bump && collision.gameObject.layer != 8 && collision.gameObject.tag != "Score")
		{
			if (respawn)
			{
				Bump();
			}
			else
			{
				Remove();
			}
		}
	}

	public virtual void Update()
	{
		if (bump)
		{
			// Reapplied every frame while bumped, so the car stays out of physics until Respawn
			// clears bump.
			rigidbody.isKinematic = true;
			if (collider)
			{
				collider.enabled = false;
			}
		}
		if (Score.gameOver && navMeshComponent && navMeshComponent.speed > 0)
		{
			// Slows by 10 units per second while the speed is positive, so the default 16 stops in
			// about 1.6 seconds.
			navMeshComponent.speed -= Time.deltaTime * 10;
		}
	}

	public virtual void Bump()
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
		Vector3 velocity = rigidbody.velocity;
		// Only the direction is passed on; its length becomes 1.
		velocity.Normalize();
		StartCoroutine(hylyt.Uusi(transform.position, transform.rotation, velocity, KineticEnergy(rigidbody)));
		PrepareRespawn();
	}

	public virtual void PrepareRespawn()
	{
		transform.position = startSpot + Vector3.up * 10;
		// StartCoroutine runs CheckSpot up to its first yield immediately, so startSpotOpen is
		// already set when tested below.
		StartCoroutine(CheckSpot(startSpot, 3f));
		if (startSpotOpen)
		{
			StartCoroutine(Respawn());
		}
		else
		{
			// While the spot is blocked, the car waits raised above it and checks again every 0.7
			// seconds.
			StartCoroutine(WaitUntilCourseClear());
		}
	}

	public virtual IEnumerator WaitUntilCourseClear()
	{
		yield return new WaitForSeconds(0.7f);
		PrepareRespawn();
	}

	public virtual IEnumerator CheckSpot(Vector3 location, float radius)
	{
		startSpotOpen = true;
		Collider[] objectsInRange = Physics.OverlapSphere(location, radius);
		for (int i = 0; i < objectsInRange.Length; i++)
		{
			Collider collider = objectsInRange[i];
			// Triggers, layer 8 and "Score"-tagged objects do not block; anything else within 3
			// units of the start spot does.
			if (collider.gameObject.layer != 8 && collider.gameObject.tag != "Score" && !collider.isTrigger)
			{
				startSpotOpen = false;
			}
		}
		yield return null;
	}

	public virtual IEnumerator Respawn()
	{
		transform.position = startSpot;
		transform.rotation = startRot;
		bump = false;
		navMeshComponent.enabled = true;
		navMeshComponent.ResetPath();
		// The agent starts at zero speed and gets its normal speed back after a random 0.1 to 1.1
		// seconds.
		navMeshComponent.speed = 0;
		if (collider)
		{
			collider.enabled = true;
		}
		rigidbody.isKinematic = false;
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 1.1f));
		navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
		// Rejoins the enemy count that Bump lowered.
		Enemy.Calculate(1);
	}

	public virtual void Remove()
	{
		bump = true;
		if (collider)
		{
			collider.enabled = false;
		}
		if (renderer)
		{
			renderer.enabled = false;
		}
		if (rigidbody)
		{
			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;
		}
		if (!PlayerPrefs.HasKey("OfficerDown"))
		{
			PlayerPrefs.SetInt("OfficerDown", 1);
		}
		Score.Add(1);
		Enemy.Calculate(-1);
		navMeshComponent.enabled = false;
		Vector3 velocity = rigidbody.velocity;
		velocity.Normalize();
		StartCoroutine(hylyt.Uusi(transform.position, transform.rotation, velocity, KineticEnergy(rigidbody)));
		// After the wreck is handed off, the hidden car is parked at a fixed point, away from
		// where it crashed.
		transform.position = new Vector3(2999f, 0f, 0f);
	}

	public virtual float KineticEnergy(Rigidbody rb)
	{
		return 0.5f * rb.mass * Mathf.Pow(rb.velocity.magnitude, 2f);
	}

	public virtual void Main()
	{
	}
}
