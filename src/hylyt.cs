/*
 * Pools hylkyCount copies of hylky, parks them far off at Start and reuses them in turn. Uusi
 * places the next copy at the given pose, lets it fall, plays its particles and sound, and
 * advances laskuri.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class hylyt : MonoBehaviour
{
	public Transform hylky;
	public Transform[] ny;
	public ParticleSystem[] rajahdykset;
	public int hylkyCount = 20;
	public int laskuri;

	public virtual void Start()
	{
		ny = new Transform[hylkyCount];
		for (int i = 0; i < hylkyCount; i++)
		{
			// Copies sit 5 apart along x: -999, -1004, -1009 and so on.
			ny[i] = (Transform)Instantiate(hylky, new Vector3(-999-i*5, -999, -999), Quaternion.identity);
		}
		rajahdykset = new ParticleSystem[hylkyCount];
		for (int i = 0; i < hylkyCount; i++)
		{
			rajahdykset[i] = (ParticleSystem)ny[i].gameObject.GetComponent(typeof(ParticleSystem));
		}
	}

	public virtual IEnumerator Uusi(Vector3 pos, Quaternion rot, Vector3 velo, float energy)
	{
		ny[laskuri].rigidbody.isKinematic = true;
		ny[laskuri].position = pos;
		ny[laskuri].rotation = rot;
		ny[laskuri].rigidbody.isKinematic = false;
		ny[laskuri].rigidbody.useGravity = true;
		if (rajahdykset[laskuri] != null) rajahdykset[laskuri].Play();

		if (ny[laskuri].gameObject.audio) ny[laskuri].gameObject.audio.Play();
		laskuri++;
		// With 20 copies, the 21st call reuses the first one.
		if (laskuri >= ny.Length) laskuri = 0;
		yield return null;
	}

	public virtual void Main()
	{
	}
}
