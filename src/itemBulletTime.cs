using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class itemBulletTime : MonoBehaviour
{
	public GameObject exploPrefab;
	public float particleHeight = 0.01f;
	public int particleRot = 90;
	public float duration;
	private bool picked=false;
	// The item of this kind picked last; its effect is the one that runs.
	private static itemBulletTime latest;

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player" && !picked)
		{
			StartCoroutine(Pick());
		}
	}

	public virtual IEnumerator Pick()
	{
		// Removes the body, collider and renderer so the item cannot be hit again while the
		// coroutine still runs.
		Destroy(this.rigidbody);
		Destroy(this.collider);
		Destroy(this.renderer);
		// Clears any running effect before starting this one, so effects never stack.
		Score.ReturnNormal();
		Score.BulletTime(duration);
		picked = true;
		latest = this;
		if (exploPrefab) Instantiate(exploPrefab, new Vector3(transform.position.x, particleHeight, transform.position.z), Quaternion.Euler(particleRot,0,0));
		
		// Scaled by timeScale because WaitForSeconds runs on scaled time.
		yield return new WaitForSeconds(duration * Time.timeScale);
		// Ends the effect only if it is still active and no later item of this kind took it over.
		if (Score.bullettime && latest == this) Drop();
	}

	public virtual void Drop()
	{
		Score.ReturnNormal();
		Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}
