/*
 * Drives a computer-controlled car toward a target transform, using a steering and drift model
 * where a friction value sets both the target speed and how fast the velocity turns to follow the
 * heading. Each Update, unless the game is over or the car has crashed, it eases steer toward the
 * goLeft/goRight flags, rotates, blends curVel, toggles skid particles and moves. It then sets the
 * flags for the next frame: AimPlayer picks a side, Way can swap the target for the next waypoint,
 * and CheckObstacles forces a left turn when a ray hits something. A collision outside two ignored
 * layers calls Bump once, which freezes the car for good.
 */
using System;
using UnityEngine;

[Serializable]
public class carAiByValdaza : MonoBehaviour
{
    /// <summary>
    /// Set once by Bump and never cleared here, so after a crash Update only ever takes its frozen
    /// branch.
    /// </summary>
    private bool bump;
    public bool useWaypoints;
    public GameObject exploPrefab;
    public Transform[] waypoints;
    /// <summary>
    /// Index into waypoints, advanced and wrapped by Way.
    /// </summary>
    private int currentWaypoint;
    public float closeDist;
    public float sight;
    public bool facingObstacle;
    public bool lockTarget;
    public float top;
    public float right;
    public float bottom;
    public float left;
    public Transform player;
    public bool noSkidmarks;
    public ParticleSystem skidRight;
    public ParticleSystem skidLeft;
    public bool killed;
    /// <summary>
    /// Degrees per second before rotationMultiplier and deltaTime are applied; recomputed each
    /// frame from steer.
    /// </summary>
    private float turnAngle;
    /// <summary>
    /// World-space direction-times-grip vector that trails transform.forward; the lag between the
    /// two is the drift.
    /// </summary>
    private Vector3 curVel;
    /// <summary>
    /// Ranges from -1 (full left) to 1 (full right).
    /// </summary>
    private float steer;
    private float initSpeed;
    private float targetSpeed;
    public bool goRight;
    public bool goLeft;
    public float speed;
    public float acceleration;
    public float deceleration;
    public float turnSpeed;
    public bool smoothRotate;
    public float angleLimit;
    public float aimLimit;
    public int rotationMultiplier;
    private float initFriction;
    public float sideFriction;
    public float friction;

    /// <summary>
    /// Inspector values override these defaults before Start runs.
    /// </summary>
    public carAiByValdaza()
    {
        this.closeDist = 2f;
        this.sight = 6f;
        this.top = 7;
        this.right = 12;
        this.bottom = -7;
        this.left = -12;
        this.curVel = Vector3.zero;
        this.speed = 5;
        this.acceleration = 1.1f;
        this.deceleration = 0.1f;
        this.turnSpeed = 180;
        this.smoothRotate = true;
        this.angleLimit = 81;
        this.aimLimit = 0.5f;
        this.rotationMultiplier = 30;
        this.initFriction = 1f;
        this.sideFriction = 0.99f;
        this.friction = 1f;
    }

    public virtual void Start()
    {
        // Called with 1 once for each AI car that starts.
        Enemy.Calculate(1);
        if (!this.player)
            this.player = GameObject.FindWithTag("Player").transform;
        // The inspector speed is kept in initSpeed, and Update restores speed from it every frame,
        // so zeroing speed here only matters until the first active Update.
        this.initSpeed = this.speed;
        this.targetSpeed = this.initSpeed;
        this.speed = 0;
        // Whatever friction was set in the inspector becomes the grip that the non-drifting
        // branches ease back to.
        this.initFriction = this.friction;
    }

    public virtual void Update()
    {
        // Runs every frame after a crash or game over and leaves the transform untouched, so the
        // car stops where it is.
        if (Score.gameOver || this.bump)
        {
            this.goRight = false;
            this.goLeft = false;
            if (this.rigidbody)
                this.rigidbody.isKinematic = true;
        }
        else
        {
            float driftAngle = Vector3.Angle(this.curVel, this.transform.forward);
            if (this.goRight)
            {
                // Lerp clamps t to 1, so with the default turnSpeed of 180 (t = 3 at 60 fps) steer
                // snaps straight to 1.
                this.steer = Mathf.Lerp(this.steer, 1, Time.deltaTime * this.turnSpeed);
                // While the velocity is within angleLimit of the heading, grip slides toward
                // steer² × sideFriction (0.99 at full lock), which lets curVel lag and the car
                // drift. Beyond the limit, grip recovers toward initFriction at the faster
                // acceleration rate.
                if (!(driftAngle >= this.angleLimit) && !(driftAngle <= -this.angleLimit))
                    this.friction = Mathf.Lerp(this.friction, this.steer * this.steer * this.sideFriction, Time.deltaTime * this.deceleration);
                else
                    this.friction = Mathf.Lerp(this.friction, this.initFriction, Time.deltaTime * this.acceleration);
            }
            else if (this.goLeft)
            {
                this.steer = Mathf.Lerp(this.steer, -1, Time.deltaTime * this.turnSpeed);
                if (!(driftAngle >= this.angleLimit) && !(driftAngle <= -this.angleLimit))
                    this.friction = Mathf.Lerp(this.friction, this.steer * this.steer * this.sideFriction, Time.deltaTime * this.deceleration);
                else
                    this.friction = Mathf.Lerp(this.friction, this.initFriction, Time.deltaTime * this.acceleration);
            }
            else
            {
                if (this.smoothRotate)
                    this.steer = Mathf.Lerp(this.steer, 0, Time.deltaTime * this.turnSpeed);
                else
                    this.steer = 0;
                this.friction = Mathf.Lerp(this.friction, this.initFriction, Time.deltaTime * this.acceleration);
            }
            this.turnAngle = this.steer * this.turnSpeed;
            // Degrees this frame = steer × turnSpeed × deltaTime × rotationMultiplier; with the
            // defaults at full lock that is 1 × 180 × 30 = 5400 degrees per second.
            this.transform.Rotate(Vector3.up * this.turnAngle * Time.deltaTime * this.rotationMultiplier);
            Vector3 targetVel = this.transform.forward * this.friction;
            // The blend factor is friction² × deltaTime, so lower grip makes the velocity follow
            // the new heading more slowly. With friction 1 at 60 fps, curVel closes 1/60 of the
            // gap per frame.
            this.curVel = Vector3.Lerp(this.curVel, targetVel, this.friction * this.friction * Time.deltaTime);
            this.speed = this.initSpeed;
            if (!this.noSkidmarks)
                if (this.steer > 0.7f || this.steer < -0.7f || !(this.curVel.sqrMagnitude >= this.friction * 0.8f * (this.friction * 0.8f)))
                {
                    this.skidRight.emissionRate = 30;
                    this.skidLeft.emissionRate = 30;
                }
                else
                {
                    this.skidRight.emissionRate = 0;
                    this.skidLeft.emissionRate = 0;
                }
            // Moves in world space, so the rotation above does not change the direction of travel.
            this.transform.Translate(this.curVel * this.speed * Time.deltaTime, Space.World);
            this.AimPlayer();
            if (this.useWaypoints)
                this.Way();
            this.CheckObstacles();
            // Placed after AimPlayer, so a blocked view overrides the aim and turns the car left
            // for this frame.
            if (this.facingObstacle)
            {
                this.goRight = false;
                this.goLeft = true;
            }
        }
    }

    public virtual void Way()
    {
        // Needs a non-empty waypoints array whenever useWaypoints is on.
        Vector3 toWaypoint = this.waypoints[this.currentWaypoint].position - this.transform.position;
        float sqrDist = toWaypoint.sqrMagnitude;
        // Squared distances are compared, so closeDist 2 means within 4 square units. Past the
        // last waypoint the index wraps to 0.
        if (!(sqrDist >= this.closeDist * this.closeDist))
            if (this.currentWaypoint < this.waypoints.Length - 1)
                this.currentWaypoint++;
            else
                this.currentWaypoint = 0;
        // Overwrites the player reference, so while waypoints are in use the real player is no
        // longer the aim target.
        this.player = this.waypoints[this.currentWaypoint];
    }

    public virtual void AimPlayer()
    {
        Vector3 toTarget = this.player.position - this.transform.position;
        float bearing = Vector3.Angle(toTarget, this.transform.forward);
        Debug.DrawRay(this.transform.position, toTarget * 10, Color.green);
        // stepDir is this frame's step toward the target, at most 1 radian per second; it gives
        // the side, and bearing is the full angle, so the aim does not hang on the frame rate.
        float maxStep = 1 * Time.deltaTime;
        Vector3 stepDir = Vector3.RotateTowards(this.transform.forward, toTarget, maxStep, 0);
        // The cross product's y sign gives the side of the target; bearing becomes signed, positive
        // meaning steer left.
        if (!(Vector3.Cross(stepDir, this.transform.forward).y >= 0))
            bearing = -bearing;
        // With the default aimLimit of 0.5 there is a ±0.5° dead zone. Inside it both flags clear
        // and Update lets steer ease back to 0.
        if (!(bearing <= this.aimLimit))
        {
            this.goLeft = true;
            this.goRight = false;
        }
        else if (!(bearing >= -this.aimLimit))
        {
            this.goRight = true;
            this.goLeft = false;
        }
        else
        {
            this.goRight = false;
            this.goLeft = false;
        }
    }

    public virtual void CheckObstacles()
    {
        Debug.DrawRay(this.transform.position, this.transform.forward * this.sight, Color.blue);
        // Cleared before every cast, so the flag only holds for a frame in which the ray hits.
        this.facingObstacle = false;
        RaycastHit raycastHit = default(RaycastHit);
        // Any collider within sight units straight ahead counts, whatever its tag or layer.
        if (Physics.Raycast(this.transform.position, this.transform.forward, out raycastHit, this.sight))
            this.facingObstacle = true;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer != 8 && collision.gameObject.layer != 11)
        {
            // Explodable objects get a Splode message whether or not this car has already crashed.
            if (collision.gameObject.tag == "Explodable")
                collision.gameObject.SendMessage("Splode");
            // The bump guard keeps the explosion and teardown to a single run.
            if (!this.bump)
                this.Bump();
        }
    }

    public virtual void Bump()
    {
        this.bump = true;
        // The skid emitters are detached so they stay in the scene when the child objects are
        // hidden below.
        this.skidRight.transform.parent = null;
        this.skidLeft.transform.parent = null;
        if (this.rigidbody)
            UnityEngine.Object.Destroy(this.rigidbody);
        if (this.collider)
            UnityEngine.Object.Destroy(this.collider);
        // Every child is deactivated, which hides the body while this object stays active.
        foreach (Transform child in this.transform)
        {
            child.gameObject.SetActive(false);
        }
        // The explosion is spawned only when the renderer is visible, so crashes off screen
        // produce no effect.
        if (this.renderer.isVisible)
            UnityEngine.Object.Instantiate(this.exploPrefab, this.transform.position, Quaternion.Euler(-90, 0, 0));
    }

    /// <summary>
    /// Stops emission and hands each detached skid emitter to a destroySoon component for removal.
    /// </summary>
    public virtual void Destroyed()
    {
        this.skidRight.emissionRate = 0;
        this.skidLeft.emissionRate = 0;
        this.skidRight.gameObject.AddComponent(typeof(destroySoon));
        this.skidLeft.gameObject.AddComponent(typeof(destroySoon));
        this.skidRight.transform.parent = null;
        this.skidLeft.transform.parent = null;
    }
}
