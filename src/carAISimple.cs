/*
 * Drives a car that chases the player. Each frame it measures the signed angle to the player and
 * eases steer toward full right, full left or centre, shifting concreteFriction as it does. When a
 * downward ray finds ground, the car turns toward the suuntima marker and moves along a smoothed
 * velocity. Settings come from PlayerPrefs at start and again through the Speed, Sensitivity and
 * Friction messages. A collision with anything not tagged Ground or Score wrecks the car for good,
 * unless it is an Enemy while Score.godmode is set.
 */
using UnityEngine; 

public class carAISimple : MonoBehaviour
{
    public Transform player;
    public GameObject crashedCar;
    public bool noSkidmarks;
    public ParticleSystem skidRight;
    public ParticleSystem skidLeft;
    private Vector3 carVelocity;
    public float speed = 5.0f;
    private float initSpeed;
    public float acceleration = 2.5f;
    public float turnSpeed = 180f;
    public bool bump;
    public GameObject exploPrefab;
    public float rayLength = 1.5f;
    public string hitName;
    public bool grounded;
    private float turnAngle;
    private Vector3 curVel = Vector3.zero;
	public GameObject ratti;
	public Transform suuntima;
	public float steer;
	private float initFriction = 1f;
	private float sideFriction = 0.99f;
	public float concreteFriction = 0.75f;
	public float iceFriction = 0.4f;
    public float friction = 1.0f;

	// Use this for initialization
	void Start ()
	{
        // A centre of mass below the body resists tipping over.
        rigidbody.centerOfMass = new Vector3(0, -1.5f, 0.2f);

        if(PlayerPrefs.HasKey("PSpeed"))
            speed = PlayerPrefs.GetFloat("PSpeed");

        // initSpeed holds the driving speed. speed starts at 0 and is set to initSpeed on the
        // first grounded frame.
        initSpeed = speed;
        speed = 0;

        turnSpeed = PlayerPrefs.GetFloat("Sensitivity");

        concreteFriction = PlayerPrefs.GetFloat("Friction");
        initFriction = concreteFriction;
    }

	void Update ()
	{

        // get vector delta between target and lookingObject
        // then get angle between target and lookingObject
        // compare if bigger, smaller or zero
        // update steer float
        // calculate steer direction and apply it

        if (bump || core.isPaused)
            return;
        
		GroundCheck();

		Vector3 carToPlayerVector = player.position-transform.position;
		Vector3 fwdVector = transform.forward;
		// The angle takes the player's side: positive on the car's right, negative on its left.
		float angle = Vector3.Angle(carToPlayerVector, fwdVector);
		if(Vector3.Dot(transform.right, carToPlayerVector) < 0) angle = -angle;

		// Angles within ±8 degrees count as straight ahead, and steer eases back to 0 there.
		if(angle > 8) {
			steer = Mathf.Lerp(steer, 1, Time.deltaTime * turnSpeed);
			// Turning right aims concreteFriction at -steer²·sideFriction (about -0.99 at full
			// lock), and turning left aims it at +steer²·sideFriction. Both approach slowly at
			// rate 0.1, while straight driving returns it to initFriction at rate 1.1.
			concreteFriction = Mathf.Lerp(concreteFriction, (-steer * steer) * sideFriction, Time.deltaTime * 0.1f);

		} else if(angle < -8) {
			steer = Mathf.Lerp(steer, -1, Time.deltaTime * turnSpeed);
			concreteFriction = Mathf.Lerp(concreteFriction, (steer * steer) * sideFriction, Time.deltaTime * 0.1f);
		}
		else {
			steer = Mathf.Lerp(steer, 0, Time.deltaTime * turnSpeed);
			concreteFriction = Mathf.Lerp(concreteFriction, initFriction, Time.deltaTime * 1.1f);
		}


		// turnAngle only spins the ratti object below; it does not change the car's path.
		turnAngle = steer * turnSpeed;

		// While airborne, speed falls by acceleration per second down to 0, so 5 reaches 0 after 2
		// seconds at 2.5.
		if(!grounded) {
			if(speed > 0)
			speed -= acceleration * Time.deltaTime;
			else
				speed = 0;
		}



		if(grounded){ 

			ratti.transform.Rotate(Vector3.up*turnAngle*Time.deltaTime*30);

			Vector3 markerPos = suuntima.position;
			// Moving the marker to the car's height keeps suunta level, so the car neither pitches
			// toward it nor climbs.
			markerPos.y = transform.position.y;
			suuntima.position = markerPos;
			Vector3 suunta = suuntima.position - transform.position;
			// curVel eases toward the marker offset at a rate of friction², so ice at 0.4 (0.16)
			// follows far more slowly than 0.75 (0.5625).
			curVel = Vector3.Lerp(curVel, suunta, friction*friction*Time.deltaTime);

			// RotateTowards takes radians, so turnSpeed 4 allows about 229 degrees per second.
			float tryRotSpeed = turnSpeed * Time.deltaTime;
			Vector3 newDir = Vector3.RotateTowards(transform.forward, suunta, tryRotSpeed, 0.0f);

			transform.rotation = Quaternion.LookRotation(newDir);

			speed = initSpeed;
		}
 
		// The car moves by a world-space translate of curVel·speed, so its rate also scales with
		// how far away the marker is.
		transform.Translate(curVel*speed*Time.deltaTime, Space.World);



	}

	/// <summary>
	/// Message handlers that let buttons push new settings through SendMessage.
	/// </summary>
	void Sensitivity () {
		turnSpeed = PlayerPrefs.GetFloat("Sensitivity");
	}

	void Friction () {
		concreteFriction = PlayerPrefs.GetFloat("Friction");
	}

    /// <summary>
    /// Setting both values keeps the new speed after the next grounded frame resets speed to
    /// initSpeed.
    /// </summary>
    void Speed()
    {
        speed = PlayerPrefs.GetFloat("PSpeed");
        initSpeed = speed;
    }

	/// <summary>
	/// The bump guard means only the first qualifying collision counts.
	/// </summary>
	void  OnCollisionEnter (Collision collision){

		if(bump)
			return;

			if(collision.gameObject.tag == "Enemy" && Score.godmode)
				return;

		if(collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Score")
		Bump();

	} 


	
	void  Bump (){ 
		bump = true;
		
		// With the rigidbody and collider gone, no more collisions arrive. bump stays true, so
		// Update returns early from then on.
		Destroy(rigidbody);
		Destroy(collider);

		// Every child object is destroyed while the root object stays.
		foreach (Transform tr in transform) {
			Destroy(tr.gameObject);
		}
		
		Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90, 0, 0));

	}




	
	void GroundCheck(){

		RaycastHit hit = new RaycastHit();

		// The offset is added in world space, so the ray starts 0.1 above the car and 1 unit
		// toward world -z, whichever way the car faces.
		if (Physics.Raycast(transform.position + new Vector3 (0f, 0.1f, -1f), Vector3.down, out hit, rayLength))

		{

		// A hit not tagged Ground returns here and leaves grounded as it was on the previous
		// frame.
		if(hit.collider.tag != "Ground")
			return;

		hitName = hit.collider.name;

		
		grounded = true;

	// Only hits named Ground or ice change friction; any other Ground-tagged name keeps the
	// previous value.
	if(	hitName == "Ground") {
		friction = concreteFriction;

		}
	if(	hitName == "ice") {
			friction = iceFriction;
		}

		} else {
			grounded = false;
		}

	}

}
