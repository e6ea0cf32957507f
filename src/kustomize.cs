/*
 * Resets Score.alkuMenu to 0 when this object starts.
 */
using System;
using UnityEngine;

[System.Serializable]
public class kustomize : MonoBehaviour
{
	public virtual void Start()
	{
		Score.alkuMenu = 0;
	}

	public virtual void Main()
	{
	}
}
