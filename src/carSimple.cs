/*
 * Drives a car from on-screen buttons and turns a crash into game-over bookkeeping, in the same
 * pattern as carCtrl3. When grounded, it rotates the car and ratti by the steer amount. The
 * heading is also pulled toward the suuntima marker, and velocity eases toward the vector to it.
 * Bump records stats, achievements and best score and time against values cached in Start. It
 * reports a new best time, hides the car and spawns the wreck and explosion. Level reload isn't
 * handled here. FixedUpdate freezes physics as soon as bump is raised.
 */
using UnityEngine;

[System.Serializable]
public class carSimple : MonoBehaviour {
	
	public GameObject crashedCar;
	public bool noSkidmarks; 
	public ParticleSystem skidRight;
	public ParticleSystem skidLeft;
	
	private float initFriction = 1.0f;
	public float friction = 1.0f;
	public float sideFriction = 0.99f;
	public float speed = 5.0f;
	private float initSpeed;
	public float acceleration = 1.1f;
	public float deceleration = 0.1f;
	public float turnSpeed = 4.7f;
	/// <summary>
	/// When true, steer eases back to 0 after release; otherwise it snaps.
	/// </summary>
	public bool  origVal = true;

	private bool bump;
	private bool crash;
	
	public GameObject exploPrefab;

	public float rayLength = 1.5f;
	public string hitName;
	public bool grounded;
	
	private float turnAngle;
	private Vector3 curVel = Vector3.zero;
	
	public GameObject ratti;
	public Transform suuntima;
	
	private float steer;
	
	private bool posted;
	private bool dontPost;
	
	/// <summary>
	/// Records read once in Start, so Bump compares against the best at level start rather than the
	/// current prefs.
	/// </summary>
	private float cacheTime;
	private int cacheScore;
	private string levelScore;
	private string levelTime;
	
	public bool cheatEnabled = false;
	
	
	// Use this for initialization
	public void Start () {
		levelScore = Application.loadedLevelName + "_score";
		levelTime = Application.loadedLevelName + "_time";

		Score.gameOver = false;
		Score.newRecord = false;
		rigidbody.centerOfMass = new Vector3 (0, -1.5f, 0.2f);
		initSpeed = speed;
		speed = 0;
		initFriction = friction;
		
		if (!PlayerPrefs.HasKey ("Posted"))
			PlayerPrefs.SetInt ("Posted", 1);
		
		posted = false;
		
		dontPost = false;
		
		if (PlayerPrefs.GetInt ("Registered") <= 0)
			dontPost = true;
		
		cacheTime = PlayerPrefs.GetFloat (levelTime);
		cacheScore = PlayerPrefs.GetInt (levelScore);
	}
	
	
	public void Cheat (){
		cheatEnabled = !cheatEnabled;
		if (cheatEnabled){
			rigidbody.isKinematic = true;
			rigidbody.useGravity = false;
			collider.enabled = false;
			
			speed = 0;
			
			Vector3 v = transform.position;
			v.y = 0.2f;
			transform.position = v;
				
		}
		else{
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
			collider.enabled = true;
		}
	}
	
	
	// Update is called once per frame
	public void  Update () {
		// After the crash, Bump returns at once, so a later bump stays set.
		if (bump)
			Bump ();
		else {
			
			if (core.isPaused)
				return;
			
			GroundCheck ();
			
			if (getButtons.right){
				if (!Score.poisoned)
					steer = Mathf.Lerp (steer, 1, Time.deltaTime * turnSpeed);
				else
					steer = Mathf.Lerp (steer, -1, Time.deltaTime * turnSpeed);
				// There is no drift-angle test here, and sideFriction is never updated in this
				// class, so it keeps its inspector value.
				friction = Mathf.Lerp (friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
			}
			else if (getButtons.left){
				if (!Score.poisoned)
					steer = Mathf.Lerp (steer, -1, Time.deltaTime * turnSpeed);
				else
					steer = Mathf.Lerp (steer, 1, Time.deltaTime * turnSpeed);
				friction = Mathf.Lerp (friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
			}
			else{
				if (origVal)
					steer = Mathf.Lerp (steer, 0, Time.deltaTime * turnSpeed);
				else
					steer = 0;
				friction = Mathf.Lerp (friction, initFriction, Time.deltaTime * acceleration);
			}
			turnAngle = steer * turnSpeed;
			
			if (!grounded)
				speed = Mathf.Lerp (speed, 0, Time.deltaTime * deceleration);
			
			if (grounded) {
				transform.Rotate (Vector3.up * turnAngle * Time.deltaTime * 30.0f);
				ratti.transform.Rotate (Vector3.up * turnAngle * Time.deltaTime * 30.0f);
				
				Vector3 toMarker;
				float maxTurn;
				Vector3 heading;
				
				Vector3 pos = suuntima.position;
				
				// Flattening the marker to car height keeps toMarker horizontal.
				pos.y = transform.position.y;
				
				suuntima.position = pos;
				
				toMarker = suuntima.position - transform.position;
 				maxTurn = turnSpeed * Time.deltaTime;
								
				// The turn is limited to turnSpeed·dt radians per frame, about 0.094 rad at 4.7
				// and dt 0.02. Forward already includes the Rotate above, and LookRotation drops
				// any roll.
				heading = Vector3.RotateTowards(transform.forward, toMarker, maxTurn, 0.0f);
				transform.rotation = Quaternion.LookRotation(heading);

                
				// Velocity eases toward the full vector to the marker, so its size follows the
				// marker's distance.
				curVel = Vector3.Lerp (curVel, toMarker, friction * friction * Time.deltaTime);
				
				speed = initSpeed;

                
				if (!noSkidmarks){
					// hitName holds the tag of the ground hit.
					if ((steer > 0.7f || steer < -0.7f || curVel.magnitude < 3.5f) && hitName == "Ground") {
						skidRight.emissionRate = 30.0f;
						skidLeft.emissionRate = 30.0f;
					} else {
						skidRight.emissionRate = 0.0f;
						skidLeft.emissionRate = 0.0f;
					}
				}
				
			}
			transform.Translate (curVel * speed * Time.deltaTime, Space.World);
		}
	}
	
	
	public void Sensitivity (){
		turnSpeed = PlayerPrefs.GetFloat ("Sensitivity");
	}
	
	
	public void Friction (){
		friction = PlayerPrefs.GetFloat ("Friction");
	}
	
	
	public void Speed (){
		speed = PlayerPrefs.GetFloat ("PSpeed");
		initSpeed = speed;
	}
    
	
    public void OnCollisionEnter (Collision collision) {
		// Layers 8 and 11 never count as a crash, and nothing does once crash is set.
		if (!crash && collision.gameObject.layer != 8 && collision.gameObject.layer != 11)
			bump = true;
    }


	public void Blocker (){
		bump = true;
	}


	public void Bump () {
		if (crash || !bump)
			return;
		
		crash = true;
		bump = false;
		
		// Each emitter is stopped and detached only if assigned.
		if (skidRight) {
			skidRight.Stop ();
			skidRight.transform.parent = null;
		}
		if (skidLeft) {
			skidLeft.Stop ();
			skidLeft.transform.parent = null;
		}
		
		if (rigidbody)	Destroy (rigidbody);
		if (collider)	Destroy (collider);

		// Post scores
		if (!dontPost)
			GA.API.Design.NewEvent (levelScore, Score.score);
		if (!dontPost)
			GA.API.Design.NewEvent (levelTime, Score.time);

		// Wrecked Car Count
		if (!PlayerPrefs.HasKey ("WreckedCarCount"))
			PlayerPrefs.SetInt ("WreckedCarCount", 0);
		PlayerPrefs.SetInt ("WreckedCarCount", PlayerPrefs.GetInt ("WreckedCarCount") + Score.score);
		
		// Zombie Kill Count
		if (!PlayerPrefs.HasKey ("ZombieKillCount"))
			PlayerPrefs.SetInt ("ZombieKillCount", 0);
		PlayerPrefs.SetInt ("ZombieKillCount", PlayerPrefs.GetInt ("ZombieKillCount") + Score.zombiescore);
		
		// Achievements
		if (Score.time == 19.95f)
			GooglePlaySingleton.Instance.ReportAchievementProgress ("YOUR_ACHIEVEMENT_ID_1", 100.0f);
		if (Score.score == 6)
			GooglePlaySingleton.Instance.ReportAchievementProgress ("YOUR_ACHIEVEMENT_ID_2", 100.0f);

		string time30ach = "YOUR_ACHIEVEMENT_ID_3";
		string time90ach = "YOUR_ACHIEVEMENT_ID_4";
		string time180ach = "YOUR_ACHIEVEMENT_ID_5";
		if (Score.time >= 30.0f && Score.time < 90.0f)
			GooglePlaySingleton.Instance.ReportAchievementProgress (time30ach, 100.0f);
		else if (Score.time >= 90.0f && Score.time < 180.0f)
			GooglePlaySingleton.Instance.ReportAchievementProgress (time90ach, 100.0f);
		else if (Score.time >= 180.0f)
			GooglePlaySingleton.Instance.ReportAchievementProgress (time180ach, 100.0f);
		
		if (Score.score > cacheScore)
			PlayerPrefs.SetInt (levelScore, Score.score);

		if (Score.time > cacheTime) {
			PlayerPrefs.SetFloat (levelTime, Score.time);
			PlayerPrefs.Save ();
			Score.newRecord = true;
			// shareScreen is raised only when the new best exceeds Score.shareTolerance.
			if (Score.time > Score.shareTolerance)
				Score.shareScreen = true;
			if (!dontPost){
				PlayerPrefs.SetInt ("Posted", 0);
				PlayerPrefs.Save ();
				if (!posted && PlayerPrefs.GetInt ("Posted") < 1)
					Post ();
			}
		}
		
		Score.GameOver ();
		
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
		
		Instantiate (crashedCar, transform.position, transform.rotation);
		if (exploPrefab)
			Instantiate (exploPrefab, transform.position, Quaternion.identity);
	}
	
	
	public void FixedUpdate (){
		// Makes the body kinematic and disables the collider as soon as bump is raised, before
		// Update's Bump removes both.
		if (bump) {
			if (rigidbody)
				rigidbody.isKinematic = true;
			
			if (collider)
				collider.enabled = false;
		}
	}
	
	
	public void Post (){
		// Only the levelTime key is passed; posted is then set at once.
		GooglePlaySingleton.Instance.ReportScore (levelTime);
		posted = true;
	}
	
	
	public void GroundCheck () {
		// Cheat mode keeps the car airborne, so turning and speed resets stop.
		if (cheatEnabled)
			grounded = false;
		else {
			RaycastHit hit = new RaycastHit ();
			// The offset is in world space: 0.1 up and 1 unit toward world -z, with length
			// rayLength. A hit outside layer 8 returns early and leaves grounded unchanged.
			if (Physics.Raycast (transform.position + new Vector3 (0, 0.1f, -1), Vector3.down, out hit, rayLength)) {
				if (hit.collider.gameObject.layer != 8)
					return;
				
				hitName = hit.collider.tag;
				grounded = true;
			} else
				grounded = false;
		}
	}
}
