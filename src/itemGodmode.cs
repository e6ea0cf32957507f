using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class itemGodmode : MonoBehaviour
{
	public GameObject exploPrefab;
	public float particleHeight = 0.01f;
	public int particleRot = 90;
	public float duration;
	private bool picked=false;
	// The item of this kind picked last; its effect is the one that runs.
	private static itemGodmode latest;

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player" && !picked)
		{
			StartCoroutine(Pick());
		}
	}

	public virtual IEnumerator Pick()
	{
		Destroy(this.rigidbody);
		Destroy(this.collider);
		Destroy(this.renderer);
		// Clears any running effect first, so only one power-up effect is ever active.
		Score.ReturnNormal();
		Score.Godmode(duration);
		picked = true;
		latest = this;
		if (exploPrefab) Instantiate(exploPrefab, new Vector3(transform.position.x, particleHeight, transform.position.z), Quaternion.Euler(particleRot,0,0));
		
		// Duration is multiplied by timeScale because WaitForSeconds counts scaled time.
		yield return new WaitForSeconds(duration * Time.timeScale);
		// Ends the effect only if it is still active and no later item of this kind took it over.
		if (Score.godmode && latest == this) Drop();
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
