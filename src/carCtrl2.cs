/*
 * Drives the player's car from getButtons left/right input with the same friction-and-drift model
 * as the AI car, but it steers and moves at full speed only while a downward ray finds ground
 * tagged "Ground". Collisions, Blocker, or falling below y = -5 start a crash. Bump then saves
 * statistics and per-level records in PlayerPrefs, sends analytics events and Google Play
 * achievements, calls Score.GameOver, spawns a wreck and an explosion, and deactivates the car.
 * Start resets the shared Score flags and builds the per-level PlayerPrefs keys that Bump uses.
 * Cheat switches the car into a kinematic, collider-free mode that GroundCheck treats as airborne.
 */
using System;
using UnityEngine;

[Serializable]
public class carCtrl2 : MonoBehaviour
{
    public GameObject crashedCar;
    private float initFriction;
    public float friction;
    public float sideFriction;
    public float speed;
    private float initSpeed;
    public float acceleration;
    public float deceleration;
    public float turnSpeed;
    public float angleLimit;
    public bool smoothTurn;
    public bool noSkidmarks;
    public ParticleSystem skidRight;
    public ParticleSystem skidLeft;
    private bool bump;
    public GameObject exploPrefab;
    public float rayLength;
    public bool grounded;
    private float turnAngle;
    private Vector3 curVel;
    private float steer;
    /// <summary>
    /// Set by Post; it keeps the leaderboard report to one per run of this object.
    /// </summary>
    private bool posted;
    /// <summary>
    /// Turned on when the player is not registered; it stops analytics events and leaderboard
    /// posting.
    /// </summary>
    private bool dontPost;
    private string levelScore;
    private string levelTime;
    public float distToGround;
    public bool cheatEnabled;

    public carCtrl2()
    {
        this.initFriction = 1f;
        this.friction = 1f;
        this.sideFriction = 0.99f;
        this.speed = 5;
        this.acceleration = 1.1f;
        this.deceleration = 0.1f;
        this.turnSpeed = 6;
        this.angleLimit = 81;
        this.smoothTurn = true;
        this.rayLength = 1.5f;
        this.curVel = Vector3.zero;
    }

    public virtual void Start()
    {
        if (!PlayerPrefs.HasKey("ZombieKillCount"))
            PlayerPrefs.SetInt("ZombieKillCount", 0);
        // Keys are named after the loaded scene, so records are kept per level, for example
        // "mall_score" and "mall_time".
        this.levelScore = Application.loadedLevelName + "_score";
        this.levelTime = Application.loadedLevelName + "_time";
        Score.gameOver = false;
        Score.newRecord = false;
        // Puts the center of mass 1.5 units below and 0.2 ahead of the pivot.
        this.rigidbody.centerOfMass = new Vector3(0, -1.5f, 0.2f);
        if (this.collider)
            this.distToGround = this.collider.bounds.extents.y;
        this.initSpeed = this.speed;
        this.speed = 0;
        this.initFriction = this.friction;
        if (!PlayerPrefs.HasKey("Posted"))
            PlayerPrefs.SetInt("Posted", 1);
        this.posted = false;
        this.dontPost = false;
        // GetInt returns 0 for a missing key, so an unset flag counts as not registered.
        if (PlayerPrefs.GetInt("Registered") <= 0)
            this.dontPost = true;
    }

    public virtual void Cheat()
    {
        // Toggles the mode. Enabling it zeroes speed and GroundCheck then reports not grounded, so
        // speed stays at 0 and the car holds its place at y = 0.2.
        this.cheatEnabled = !this.cheatEnabled;
        if (this.cheatEnabled)
        {
            this.rigidbody.isKinematic = true;
            this.rigidbody.useGravity = false;
            this.collider.enabled = false;
            this.speed = 0;
            Vector3 position = this.transform.position;
            position.y = 0.2f;
            this.transform.position = position;
        }
        else
        {
            this.rigidbody.isKinematic = false;
            this.rigidbody.useGravity = true;
            this.collider.enabled = true;
        }
    }

    public virtual void Update()
    {
        // A crash flagged by a collision or Blocker is handled at the start of the next Update.
        // Bump deactivates the object, so this runs once.
        if (this.bump)
        {
            this.Bump();
            return;
        }
        if (this.bump || core.isPaused)
            return;
        this.GroundCheck();
        float driftAngle = Vector3.Angle(this.curVel, this.transform.forward);
        if (getButtons.right)
        {
            // While Score.poisoned is set, left and right input are swapped.
            if (!Score.poisoned)
                this.steer = Mathf.Lerp(this.steer, 1, Time.deltaTime * this.turnSpeed);
            else
                this.steer = Mathf.Lerp(this.steer, -1, Time.deltaTime * this.turnSpeed);
            if (!(driftAngle >= this.angleLimit) && !(driftAngle <= -this.angleLimit))
                this.friction = Mathf.Lerp(this.friction, this.steer * this.steer * this.sideFriction, Time.deltaTime * this.deceleration);
            else
                this.friction = Mathf.Lerp(this.friction, this.initFriction, Time.deltaTime * this.acceleration);
        }
        else if (getButtons.left)
        {
            if (!Score.poisoned)
                this.steer = Mathf.Lerp(this.steer, -1, Time.deltaTime * this.turnSpeed);
            else
                this.steer = Mathf.Lerp(this.steer, 1, Time.deltaTime * this.turnSpeed);
            if (!(driftAngle >= this.angleLimit) && !(driftAngle <= -this.angleLimit))
                this.friction = Mathf.Lerp(this.friction, this.steer * this.steer * this.sideFriction, Time.deltaTime * this.deceleration);
            else
                this.friction = Mathf.Lerp(this.friction, this.initFriction, Time.deltaTime * this.acceleration);
        }
        else
        {
            if (this.smoothTurn)
                this.steer = Mathf.Lerp(this.steer, 0, Time.deltaTime * this.turnSpeed);
            else
                this.steer = 0;
            this.friction = Mathf.Lerp(this.friction, this.initFriction, Time.deltaTime * this.acceleration);
        }
        // With the default turnSpeed of 6 this gives 180 degrees per second at full lock, after
        // the ×30 below.
        this.turnAngle = this.steer * this.turnSpeed;
        // While airborne there is no turning, no velocity blend and no skid update, and speed
        // decays toward 0 at the deceleration rate, so the car coasts along its last curVel.
        if (!this.grounded)
            this.speed = Mathf.Lerp(this.speed, 0, Time.deltaTime * this.deceleration);
        if (this.grounded)
        {
            if (this.bump)
                return;
            this.transform.Rotate(Vector3.up * this.turnAngle * Time.deltaTime * 30);
            Vector3 targetVel = this.transform.forward * this.friction;
            this.curVel = Vector3.Lerp(this.curVel, targetVel, this.friction * this.friction * Time.deltaTime);
            // Restoring initSpeed each grounded frame undoes the airborne decay as soon as the car
            // lands.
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
        }
        this.transform.Translate(this.curVel * this.speed * Time.deltaTime, Space.World);
        // Falling below y = -5 crashes the car at once, within the same frame.
        if (!(this.transform.position.y >= -5))
            this.Bump();
    }

    public virtual void Sensitivity()
    {
        // These three loaders read PlayerPrefs, where a missing key yields 0.
        this.turnSpeed = PlayerPrefs.GetFloat("Sensitivity");
    }

    public virtual void Friction()
    {
        // initFriction keeps its Start value, so the no-steer easing still returns toward that
        // grip.
        this.friction = PlayerPrefs.GetFloat("Friction");
    }

    public virtual void Speed()
    {
        // initSpeed is updated too; otherwise the per-frame restore would overwrite the new speed.
        this.speed = PlayerPrefs.GetFloat("PSpeed");
        this.initSpeed = this.speed;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Layer 8 and anything tagged "Score" are ignored. Anything else only sets the flag, and
        // the crash runs in the next Update.
        if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score")
            this.bump = true;
    }

    public virtual void Blocker()
    {
        this.bump = true;
    }

    public virtual void Bump()
    {
        // Cleared first; the object is deactivated at the end, so Update does not call Bump again.
        this.bump = false;
        if (this.skidRight)
        {
            this.skidRight.Stop();
            this.skidRight.transform.parent = null;
        }
        if (this.skidLeft)
        {
            this.skidLeft.Stop();
            this.skidLeft.transform.parent = null;
        }
        if (!this.dontPost)
            GA.API.Design.NewEvent(this.levelScore, Score.score);
        if (!this.dontPost)
            GA.API.Design.NewEvent(this.levelTime, Score.time);
        if (!PlayerPrefs.HasKey("WreckedCarCount"))
            PlayerPrefs.SetInt("WreckedCarCount", 0);
        // Each crash adds Score.score to the running WreckedCarCount total.
        PlayerPrefs.SetInt("WreckedCarCount", PlayerPrefs.GetInt("WreckedCarCount") + Score.score);
        if (Score.time == 19.95f)
            GooglePlaySingleton.Instance.ReportAchievementProgress("ACHIEVEMENT_ID_01", 100);
        if (Score.score == 6)
            GooglePlaySingleton.Instance.ReportAchievementProgress("ACHIEVEMENT_ID_02", 100);
        string achievement30 = null;
        if (Application.loadedLevelName == "mall")
            achievement30 = "ACHIEVEMENT_ID_03";
        if (Application.loadedLevelName == "suburbia")
            achievement30 = "ACHIEVEMENT_ID_04";
        if (Application.loadedLevelName == "cemetery")
            achievement30 = "ACHIEVEMENT_ID_05";
        if (Application.loadedLevelName == "highway")
            achievement30 = "ACHIEVEMENT_ID_06";
        if (Application.loadedLevelName == "square")
            achievement30 = "ACHIEVEMENT_ID_07";
        string achievement90 = null;
        if (Application.loadedLevelName == "mall")
            achievement90 = "ACHIEVEMENT_ID_08";
        if (Application.loadedLevelName == "suburbia")
            achievement90 = "ACHIEVEMENT_ID_09";
        if (Application.loadedLevelName == "cemetery")
            achievement90 = "ACHIEVEMENT_ID_10";
        if (Application.loadedLevelName == "highway")
            achievement90 = "ACHIEVEMENT_ID_11";
        if (Application.loadedLevelName == "square")
            achievement90 = "ACHIEVEMENT_ID_12";
        string achievement180 = null;
        if (Application.loadedLevelName == "mall")
            achievement180 = "ACHIEVEMENT_ID_13";
        if (Application.loadedLevelName == "suburbia")
            achievement180 = "ACHIEVEMENT_ID_14";
        if (Application.loadedLevelName == "cemetery")
            achievement180 = "ACHIEVEMENT_ID_15";
        if (Application.loadedLevelName == "highway")
            achievement180 = "ACHIEVEMENT_ID_16";
        if (Application.loadedLevelName == "square")
            achievement180 = "ACHIEVEMENT_ID_17";
        // Time bands are 30 to under 90, 90 to under 180, and 180 or more; under 30 seconds none
        // of these three achievements is reported. The ID comes from whichever scene name matched
        // above.
        if (!(Score.time < 30) && !(Score.time >= 90))
            GooglePlaySingleton.Instance.ReportAchievementProgress(achievement30, 100);
        else if (!(Score.time < 90) && !(Score.time >= 180))
            GooglePlaySingleton.Instance.ReportAchievementProgress(achievement90, 100);
        else if (!(Score.time < 180))
            GooglePlaySingleton.Instance.ReportAchievementProgress(achievement180, 100);
        // The best score is replaced only when it is strictly higher; a missing key reads as 0.
        if (Score.score > PlayerPrefs.GetInt(this.levelScore))
            PlayerPrefs.SetInt(this.levelScore, Score.score);
        // A longer time than the stored one is a record. Since a missing key reads as 0, the first
        // positive time on a level always counts.
        if (!(Score.time <= PlayerPrefs.GetFloat(this.levelTime)))
        {
            PlayerPrefs.SetFloat(this.levelTime, Score.time);
            PlayerPrefs.Save();
            Score.newRecord = true;
            // The share screen is offered only when the time is above Score.shareTolerance.
            if (!(Score.time <= Score.shareTolerance))
                Score.shareScreen = true;
            if (!this.dontPost)
            {
                // Posted is set to 0 just before the check, so whether Post runs depends only on
                // the posted field.
                PlayerPrefs.SetInt("Posted", 0);
                PlayerPrefs.Save();
                if (!this.posted && PlayerPrefs.GetInt("Posted") < 1)
                    this.Post();
            }
        }
        Score.GameOver();
        // The rigidbody and collider are removed before the wreck and explosion are spawned at the
        // same pose, and the car is deactivated last.
        if (this.rigidbody)
            UnityEngine.Object.Destroy(this.rigidbody);
        if (this.collider)
            UnityEngine.Object.Destroy(this.collider);
        UnityEngine.Object.Instantiate(this.crashedCar, this.transform.position, this.transform.rotation);
        UnityEngine.Object.Instantiate(this.exploPrefab, this.transform.position, Quaternion.identity);
        this.gameObject.SetActive(false);
    }

    public virtual void Post()
    {
        GooglePlaySingleton.Instance.ReportScore(this.levelTime);
        this.posted = true;
    }

    public virtual void GroundCheck()
    {
        // In cheat mode the car is always treated as airborne, which blocks steering and the
        // restore of speed in Update.
        if (this.cheatEnabled)
        {
            this.grounded = false;
        }
        else
        {
            RaycastHit raycastHit = default(RaycastHit);
            // The ray starts 0.1 above the pivot and reaches 0.1 past distToGround, so it ends one
            // half-height below the pivot.
            if (Physics.Raycast(this.transform.position + new Vector3(0, 0.1f, 0), Vector3.down, out raycastHit, this.distToGround + 0.1f))
            {
                // A hit on anything not tagged "Ground" returns early and leaves grounded at its
                // previous value.
                if (!(raycastHit.collider.tag == "Ground"))
                    return;
                this.grounded = true;
            }
            else
            {
                this.grounded = false;
            }
        }
    }
}
