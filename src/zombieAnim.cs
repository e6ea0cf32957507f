/*
 * Chooses a zombie's animation and navmesh speed from its speeding level, easing the speed toward
 * walkSpeed, jogSpeed or runSpeed, and switches to idle with speed easing to zero once the agent
 * is within stopping distance.
 */
using UnityEngine;

[System.Serializable]
public class zombieAnim : MonoBehaviour {

	public float walkSpeed = 2.0f;
	public float jogSpeed = 4.0f;
	public float runSpeed = 6.0f;
	public float walkAnimSpeed = 1.5f;
	public float jogAnimSpeed = 1.5f;
	public float runAnimSpeed = 1.5f;
	public string idleAnim = "les_idle";
	public string walkAnim = "les_walk";
	public string jogAnim = "les_jog";
	public string runAnim = "les_run";
	public string resurrectAnim = "les_resurrection";
	public NavMeshAgent navmesh;
	public string zombieType = "walker";
	private int speeding;	

	public virtual void Start () {
		// Any value of 2 or more selects walking, so starting at 3 makes the zombie a walker.
		speeding = 3;
		if (!navmesh){
			navmesh = (NavMeshAgent)gameObject.GetComponent(typeof(NavMeshAgent));
		}
		animation.Stop();
		animation[walkAnim].speed = walkAnimSpeed;
		animation[jogAnim].speed = jogAnimSpeed;
		animation[runAnim].speed = runAnimSpeed;
		animation[resurrectAnim].speed = 0.75f;
		// Layer 1 sits above the layer-0 movement clips, so the resurrection plays over the
		// crossfades Update starts from the first frame.
		animation[resurrectAnim].layer = 1;
		animation.Play(resurrectAnim);
	}
	
	public virtual void Update () {
		ChangeSpeed();
	}


	public virtual void ChangeSpeed () {
		if (speeding >= 2) {
			animation.CrossFade(walkAnim, 0.3f);
			navmesh.speed = Mathf.Lerp(navmesh.speed, walkSpeed, Time.deltaTime);
			zombieType = "walker";
		}
		if (speeding == 1) {
			animation.CrossFade(jogAnim, 0.3f);
			navmesh.speed = Mathf.Lerp(navmesh.speed, jogSpeed, Time.deltaTime);
			zombieType = "jogger";
		}		
		if (speeding == 0) {
			animation.CrossFade(runAnim, 0.3f);
			navmesh.speed = Mathf.Lerp(navmesh.speed, runSpeed, Time.deltaTime);
			zombieType = "runner";
		}		
		// This check runs last, so reaching the destination overrides whichever gait was chosen
		// above in the same frame.
		if (navmesh.remainingDistance <= navmesh.stoppingDistance) {
			animation.CrossFade(idleAnim, 0.3f);
			navmesh.speed = Mathf.Lerp(navmesh.speed, 0, Time.deltaTime);
			zombieType = "stopper";
		}
	}
}
