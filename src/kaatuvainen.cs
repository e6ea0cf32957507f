/*
 * Lets a prop be knocked over: a light one is bumped by any collision, a heavy one only by a
 * "Tank".
 */
using System;
using UnityEngine;

[System.Serializable]
public class kaatuvainen : MonoBehaviour
{
	public bool heavy = false;
	public int hitpoints=3;

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (!heavy) Bump();
		else if (collision.gameObject.tag=="Tank") Bump();
	}

	public virtual void Bump()
	{
		if (Score.gameOver) return;

		if (!(Rigidbody)gameObject.GetComponent(typeof(Rigidbody))) gameObject.AddComponent(typeof(Rigidbody));
		rigidbody.mass = 100;
		rigidbody.AddForce(Vector3.up*10);
		hitpoints--;
		// With the default 3 hitpoints, the third bump tags it "Explodable".
		if (hitpoints<=0) gameObject.tag = "Explodable";
		
	}

	public virtual void Main()
	{
	}
}
