using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class itemPoison : MonoBehaviour
{
	public GameObject exploPrefab;
	public float particleHeight = 0.01f;
	public int particleRot = 90;
	public float duration;
	private bool picked=false;
	// The item of this kind picked last; its effect is the one that runs.
	private static itemPoison latest;
	private GameObject player;

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			// Player is remembered on every Player contact, even after the item has been picked.
			player = collision.gameObject;
			if (!picked)
			{
				StartCoroutine(Pick());
			}
		}
	}

	public virtual IEnumerator Pick()
	{
		Destroy(this.rigidbody);
		Destroy(this.collider);
		Destroy(this.renderer);
		// Clears any current effect before poison starts, so effects do not combine.
		Score.ReturnNormal();
		Score.Poison(duration);
		picked = true;
		latest = this;
		if (exploPrefab) Instantiate(exploPrefab, new Vector3(transform.position.x, particleHeight, transform.position.z), Quaternion.Euler(particleRot,0,0));
		
		// Wait length is scaled by timeScale to match WaitForSeconds' scaled timing.
		yield return new WaitForSeconds(duration * Time.timeScale);
		// Ends the effect only if it is still active and no later item of this kind took it over.
		if (Score.poisoned && latest == this) Drop();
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
