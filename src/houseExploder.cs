/*
 * At Start, flings each direct child that has a Rigidbody away from this object's centre, turns on
 * its gravity and spins it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class houseExploder : MonoBehaviour
{
	public float radius = 5.0f;
	public float power = 10.0f;

	public virtual void Start()
	{
		foreach (Transform child in transform)
		{
			if (child.rigidbody)
			{
				Vector3 dir = child.position - transform.position;
				dir.Normalize();
				// Lifts the unit direction slightly upward.
				dir += new Vector3(0,0.2f,0);
				child.gameObject.rigidbody.AddForce(dir*150);
				child.gameObject.rigidbody.useGravity = true;
				child.gameObject.rigidbody.AddTorque(10,5,0);
			}
		}
	}

	public virtual void Main()
	{
	}
}
