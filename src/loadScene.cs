/*
 * Waits delay seconds after starting, 1.6 by default, then loads the scene named whereTo.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class loadScene : MonoBehaviour
{
	public string whereTo = "title";
	public float delay = 1.6f;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(whereTo);
	}

	public virtual void Main()
	{
	}
}
