/*
 * Assigns one entry of automaalit as the main texture at start, using Random.Range's exclusive
 * upper bound so the index stays in range.
 */
using UnityEngine;

public class randomTexture : MonoBehaviour {
	public Texture[] automaalit;
	int randomi;



	void Start ()
	{
		randomi = Random.Range (0, automaalit.Length);
		renderer.material.mainTexture=automaalit[randomi];
	}
	
}
