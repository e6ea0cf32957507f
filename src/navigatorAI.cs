/*
 * Drives a pursuing car with a NavMeshAgent: every tracingFrequency seconds it retargets the agent
 * to the Player-tagged object, at the speed stored in the ESpeed preference. Enemy.Calculate
 * counts the car in on Start and out on Bump. Bump also adds a point to Score and breaks the car
 * apart. GroundCheck sets grounded and friction from a downward ray.
 */
using System;
using System.Linq;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class navigatorAI : UnityEngine.MonoBehaviour
{
    public bool turnedOn;

    public UnityEngine.NavMeshAgent navMeshComponent;

    public UnityEngine.Transform player;

    public float speed;

    private float initSpeed;

    public float acceleration;

    private UnityEngine.Vector3 curVel;

    public float turnSpeed;

    public float damage;

    public float sideDamage;

    public bool bump;

    public UnityEngine.GameObject exploPrefab;

    public float rayLength;

    public string hitName;

    public bool grounded;

    public float concreteFriction;

    public float iceFriction;

    public float friction;

    public float tracingFrequency;

    public navigatorAI()
    {
        speed = 5;
        acceleration = 2.5f;
        curVel = UnityEngine.Vector3.zero;
        turnSpeed = 4f;
        rayLength = 1.5f;
        concreteFriction = 0.75f;
        iceFriction = 0.4f;
        friction = 1f;
        tracingFrequency = 2f;
    }

    public virtual void Start()
    {
        // FindWithTag returns null when no Player-tagged object exists, and reading transform then
        // throws, so the scene needs one.
        player = UnityEngine.GameObject.FindWithTag("Player").transform;
        navMeshComponent = (UnityEngine.NavMeshAgent)GetComponent(typeof(UnityEngine.NavMeshAgent));
        damage = 0;
        initSpeed = speed;
        speed = 0;
        if (!UnityEngine.PlayerPrefs.HasKey("ESpeed"))
        {
            UnityEngine.PlayerPrefs.SetFloat("ESpeed", 16);
        }

        navMeshComponent.speed = UnityEngine.PlayerPrefs.GetFloat("ESpeed");
        // The first retarget happens after tracingFrequency seconds, not immediately. Until then
        // the agent has no destination from this script.
        InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
        Enemy.Calculate(1);
    }

    public virtual void Update()
    {
    }

    public virtual void TracePlayer()
    {
        navMeshComponent.destination = player.position;
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        // The bump flag makes Bump run only once, even if more collisions arrive before the object
        // is destroyed six seconds later.
        if (!bump && (collision.gameObject.tag != "Ground") && (collision.gameObject.tag != "Score"))
        {
            Bump();
        }
    }

    public virtual void Bump()
    {
        bump = true;
        Score.Add(1);
        Enemy.Calculate(-1);
        UnityEngine.Object.Instantiate(exploPrefab, transform.position, UnityEngine.Quaternion.Euler(-90, 0, 0));
        // ToArray snapshots the children first, because setting parent to null removes each one
        // from the collection being iterated.
        foreach (UnityEngine.Transform child in transform.Cast<UnityEngine.Transform>().ToArray())
        {
            child.parent = null;
            child.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            // The force is random per piece: x between 0 and 6, y between 6 and 10 and z zero, on
            // world axes.
            child.gameObject.rigidbody.AddForce((new UnityEngine.Vector3(UnityEngine.Random.Range(0, 0.6f), UnityEngine.Random.Range(0.6f, 1), 0) * 10));
            child.gameObject.AddComponent(typeof(UnityEngine.BoxCollider));
            UnityEngine.Object.Destroy(child.gameObject, 2);
        }

        UnityEngine.Object.Destroy(gameObject, 6);
    }

    public virtual void GroundCheck()
    {
        UnityEngine.RaycastHit hit;
        hit = default(UnityEngine.RaycastHit);
        // The ray starts 0.1 above and 1 behind on world z, not on the car's own axes, and reaches
        // rayLength downward.
        if (UnityEngine.Physics.Raycast(transform.position + new UnityEngine.Vector3(0, 0.1f, -1), UnityEngine.Vector3.down, out hit, rayLength))
        {
            if (hit.collider.name != "Ground")
            {
                return;
            }

            hitName = hit.collider.name;
            grounded = true;
            if (hitName == "Ground")
            {
                friction = concreteFriction;
            }

            if (hitName == "ice")
            {
                friction = iceFriction;
            }
        }
        else
        {
            grounded = false;
        }
    }

    public new virtual void Main()
    {
    }
}
