/*
 * Drives the player car from keyboard axes or on-screen buttons, and turns any crash into a
 * recorded game over and a level reload. Each frame, Update eases a steer value and a friction
 * value. If GroundCheck's downward ray finds ground, it rotates the car and moves it along a
 * smoothed velocity. A collision, or a fall below y -5, sets bump. The next Update calls Bump,
 * which sets crash and stores best score and time per level in PlayerPrefs. Bump may post the time
 * through hsCtrl, swaps in the wreck and explosion prefabs, and starts Restart. Start must run
 * first, because it caches initSpeed and initFriction.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class carCtrl3 : MonoBehaviour {
	
	public GameObject crashedCar;
	/// <summary>
	/// Start overwrites this with the inspector friction, and friction eases back to it whenever
	/// the car isn't drifting hard.
	/// </summary>
	private float initFriction = 1.0f;
	public float friction = 1.0f;
	public float sideFriction = 0.99f;
	public float speed = 5.0f;
	/// <summary>
	/// Cached in Start. Each grounded frame resets speed to it, while speed itself starts at 0, so
	/// the car stays still until its first grounded frame.
	/// </summary>
	private float initSpeed;
	public float acceleration = 1.1f;
	public float deceleration = 0.1f;
	public float turnSpeed = 6.0f;
	public float angleLimit = 81.0f;
	public bool smoothTurn = true;
	public bool noSkidmarks; 
	public ParticleSystem skidRight;
	public ParticleSystem skidLeft;

	/// <summary>
	/// bump is a pending crash raised by collisions or Blocker. Bump turns it into crash, which
	/// stops all further input in Update.
	/// </summary>
	private bool bump;
	private bool crash;
	
	public GameObject exploPrefab;
	
	public float rayLength = 1.5f;
	public string hitName;
	public bool grounded;
	
	private float turnAngle;
	private Vector3 curVel = Vector3.zero;
	private float steer;
	
	public HS2 hsCtrl;
	private bool posted;
	/// <summary>
	/// Set in editors and web players, or when the "Registered" pref is 0 or missing. It blocks
	/// both analytics events and score posting.
	/// </summary>
	private bool dontPost;
	private string levelScore;
	private string levelTime;
	public float distToGround;
	
	public bool cheatEnabled = false;
	
	
	// Use this for initialization
	public void Start () {
		if (!PlayerPrefs.HasKey ("ZombieKillCount"))
			PlayerPrefs.SetInt ("ZombieKillCount", 0);
		
		if (!hsCtrl)
			hsCtrl = (HS2)GameObject.Find ("_code").GetComponent (typeof(HS2));
		
		// Per-level PlayerPrefs keys, for example a level named Beach gives "Beach_score" and
		// "Beach_time".
		levelScore = Application.loadedLevelName + "_score";
		levelTime = Application.loadedLevelName + "_time";
		
		Score.gameOver = false;
		Score.newRecord = false;
		rigidbody.centerOfMass = new Vector3 (0, -1.5f, 0.2f);
		
		// Half the collider height, used by GroundCheck as the ray length.
		if (collider)
			distToGround = collider.bounds.extents.y;
		
		initSpeed = speed;
		speed = 0;
		initFriction = friction;
		
		if (!PlayerPrefs.HasKey ("Posted"))
			PlayerPrefs.SetInt ("Posted", 1);
		
		posted = false;
		
		dontPost = false;
		if (Application.platform == RuntimePlatform.WindowsWebPlayer)
			dontPost = true;
		if (Application.platform == RuntimePlatform.OSXWebPlayer)
			dontPost = true;
		if (Application.platform == RuntimePlatform.OSXEditor)
			dontPost = true;
		if (Application.platform == RuntimePlatform.WindowsEditor)
			dontPost = true;
		if (PlayerPrefs.GetInt ("Registered") <= 0)
			dontPost = true;
	}
	
	
	/// <summary>
	/// Toggles free flight. The car becomes kinematic without gravity, and its collider is off so
	/// no collision can raise bump. Update then moves it by the input axes times 5 per frame.
	/// </summary>
	public void Cheat ()	{
		cheatEnabled = !cheatEnabled;
		if (cheatEnabled){
			rigidbody.isKinematic = true;
			rigidbody.useGravity = false;
			collider.enabled = false;
			
			speed = 0;
			
			Vector3 v = transform.position;
			v.y = 2.0f;
			transform.position = v;
				
		}
		else{
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
			collider.enabled = true;
		}
	}
	
	
	// Update is called once per frame
	public void  Update (){
		// While gameOver holds, a new ManualRestart coroutine starts every frame, and each one
		// checks for a tap once.
		if (Score.gameOver)
			StartCoroutine (ManualRestart ());
		// After a crash the car takes no input; only the restart coroutines and the level reload
		// remain.
		if (crash)
			return;

		// Pending bumps are handled before the pause check, so a crash is processed even while
		// paused.
		if (bump)
			Bump ();
		if (bump || core.isPaused)
			return;
		
		if (Input.GetKeyDown("c"))
            Cheat ();	
		if (cheatEnabled)
			transform.Translate (new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * 5.0f);
		
		GroundCheck ();
		
		// Vector3.Angle gives 0 to 180 degrees between drift and facing. Under angleLimit,
		// friction falls toward steer²·sideFriction, for example steer 1 with sideFriction 0.99
		// gives 0.99. Otherwise it recovers toward initFriction.
		float angle = Vector3.Angle (curVel, transform.forward);
		if (getButtons.right || (Input.GetAxis ("Horizontal") > 0)) {
			// Poisoning swaps the steering direction.
			if (!Score.poisoned)
				steer = Mathf.Lerp (steer, 1, Time.deltaTime * turnSpeed);
			else
				steer = Mathf.Lerp (steer, -1, Time.deltaTime * turnSpeed);

			if (angle < angleLimit && angle > -angleLimit)
				friction = Mathf.Lerp (friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
			else
				friction = Mathf.Lerp (friction, initFriction, Time.deltaTime * acceleration);
		} else if (getButtons.left || (Input.GetAxis ("Horizontal") < 0)) {
			if (!Score.poisoned)
				steer = Mathf.Lerp (steer, -1, Time.deltaTime * turnSpeed);
			else
				steer = Mathf.Lerp (steer, 1, Time.deltaTime * turnSpeed);

			if (angle < angleLimit && angle > -angleLimit)
				friction = Mathf.Lerp (friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
			else
				friction = Mathf.Lerp (friction, initFriction, Time.deltaTime * acceleration);
		} else {
			if (smoothTurn)
				steer = Mathf.Lerp (steer, 0, Time.deltaTime * turnSpeed);
			else
				steer = 0;
			friction = Mathf.Lerp (friction, initFriction, Time.deltaTime * acceleration);
		}
		
		// For example, friction 0.5 pulls sideFriction toward 2.
		sideFriction = Mathf.Lerp (sideFriction, 1 / friction, Time.deltaTime * acceleration);
		
		turnAngle = steer * turnSpeed;
		
		if (!grounded)
			speed = Mathf.Lerp (speed, 0, Time.deltaTime * deceleration);
		
		if (grounded) {
			// At steer 1 and turnSpeed 6, this yields 6·30 = 180 degrees per second.
			transform.Rotate (Vector3.up * turnAngle * Time.deltaTime * 30.0f);
			
			Vector3 newVel = transform.forward * speed; 
			// The blend rate is friction²·dt, so lower friction keeps the old velocity longer and
			// the car slides. At friction 1 and dt 0.02, 2% is blended each frame.
			curVel = Vector3.Lerp (curVel, newVel, friction * friction * Time.deltaTime);
			
			speed = initSpeed;
			
			if (!noSkidmarks)
				if (steer > 0.7f || steer < -0.7f || curVel.sqrMagnitude < (friction * 0.8f) * (friction * 0.8f)) {
					skidRight.emissionRate = 30.0f;
					skidLeft.emissionRate = 30.0f;
				} else {
					skidRight.emissionRate = 0.0f;
					skidLeft.emissionRate = 0.0f;
				}
			
		}
		// Velocity already includes speed, so speed scales the displacement a second time here.
		transform.Translate (curVel * speed * Time.deltaTime, Space.World);
		
		// Falling below y = -5 counts as a crash: Blocker sets bump, and the next frame crashes.
		if (transform.position.y < -5)
			Blocker ();
	}
	
	
	public void Sensitivity (){
		turnSpeed = PlayerPrefs.GetFloat ("Sensitivity");
	}
	
	
	public void Friction (){
		friction = PlayerPrefs.GetFloat ("Friction");
	}
	
	
	/// <summary>
	/// Also updates initSpeed, so the new value survives the grounded reset.
	/// </summary>
	public void Speed (){
		speed = PlayerPrefs.GetFloat ("PSpeed");
		initSpeed = speed;
	}
    
	
    public void OnCollisionEnter(Collision collision)	{
		if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score")
			bump = true;
    }


	public void Blocker (){
		bump = true;
	}


	public void Bump () {
		if (!bump)
			return;
		
		bump = false;
		crash = true;
		
		// Detached so the trails stay visible after the children are hidden below.
		skidRight.transform.parent = null;
		skidLeft.transform.parent = null;
		
		// Post scores
		if (!dontPost)
			GA.API.Design.NewEvent (levelScore, Score.score);
		if (!dontPost)
			GA.API.Design.NewEvent (levelTime, Score.time);

		if (!PlayerPrefs.HasKey ("WreckedCarCount"))
			PlayerPrefs.SetInt ("WreckedCarCount", 0);
		PlayerPrefs.SetInt ("WreckedCarCount", PlayerPrefs.GetInt ("WreckedCarCount") + Score.score);
		
		// GetInt yields 0 for an unset key, so any positive first score is stored.
		if (Score.score > PlayerPrefs.GetInt (levelScore))
			PlayerPrefs.SetInt (levelScore, Score.score);
		
		if (Score.time > PlayerPrefs.GetFloat (levelTime)) {
			PlayerPrefs.SetFloat (levelTime, Score.time);
			PlayerPrefs.Save ();
			Score.newRecord = true;
			if (!dontPost){
				// "Posted" is cleared and then read back, so Post starts unless it already ran in
				// this run.
				PlayerPrefs.SetInt ("Posted", 0);
				PlayerPrefs.Save ();
				if (!posted && PlayerPrefs.GetInt ("Posted") < 1)
					StartCoroutine (Post ());
			}
		}
		
		
		
		Score.GameOver ();
		
		// Physics is removed so the hidden car can't collide with the wreck.
		if (rigidbody)
			Destroy (rigidbody);
		
		if (collider)
			Destroy (collider);
		
		Instantiate (crashedCar, transform.position, transform.rotation);
		
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
		
		Instantiate (exploPrefab, transform.position, Quaternion.identity);
		StartCoroutine (Restart ());
	}
	
	
	public IEnumerator Post (){
		// Waits for hsCtrl.postScore with the stored name, password, time key and saved time.
		// posted is set only after it finishes.
		yield return StartCoroutine (hsCtrl.postScore (PlayerPrefs.GetString ("RecordName"), PlayerPrefs.GetString ("Password"), levelTime, PlayerPrefs.GetFloat (levelTime)));
		posted = true;
	}
	
	
	public void GroundCheck () {
		RaycastHit hit = new RaycastHit ();
		// The ray starts 0.1 above the pivot and reaches 0.1 beyond distToGround. A hit not tagged
		// "Ground" returns early and leaves grounded unchanged.
		if (Physics.Raycast (transform.position + new Vector3 (0, 0.1f, 0), Vector3.down, out hit, distToGround + 0.1f)) {
			if (hit.collider.tag != "Ground")
				return;
			hitName = hit.collider.name;
			grounded = true;
		} else
			grounded = false;
	}
	
	
 	public IEnumerator ManualRestart () {
		// Without a touch, the coroutine exits, so the "r" key is only read while a touch exists.
		if (Input.touchCount < 1 || Score.adTime)
			yield break;
		if (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetKeyDown ("r")) {
			Score.manualRestart = true;
			yield return new WaitForSeconds (0.1f);
			Application.LoadLevel (Application.loadedLevel);
		}
	}
	
	
	/// <summary>
	/// The level reloads 2.8 s after the crash in both branches. The ad branch shows Score.AdTime
	/// at 1.0 s.
	/// </summary>
	public IEnumerator Restart (){
		if (!Score.adTime){
			yield return new WaitForSeconds (1.6f);
			Score.Restart ();
			yield return new WaitForSeconds (1.2f);
			Application.LoadLevel (Application.loadedLevel);
		} else {
			yield return new WaitForSeconds (1.0f);
			Score.AdTime ();
			yield return new WaitForSeconds (0.6f);
			Score.Restart ();
			yield return new WaitForSeconds (1.2f);
			Application.LoadLevel (Application.loadedLevel);
		}
	}
}
