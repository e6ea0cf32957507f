/*
 * Plays one of tracks, chosen at random, on this object's AudioSource and then removes itself; an
 * empty array leaves it idle.
 */
using System;
using UnityEngine;

[System.Serializable]
public class jukebox : MonoBehaviour
{
	public AudioClip[] tracks;
	private int random;

	public virtual void Start()
	{
		if (tracks.Length < 1) return;
		random = UnityEngine.Random.Range(0,tracks.Length);
		this.audio.clip = tracks[random];
		this.audio.Play();
		Destroy(this);
	}

	public virtual void Main()
	{
	}
}
