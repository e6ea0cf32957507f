/*
 * Holds inspector fields for a TextMesh and a level name, plus a private key string; Main is
 * empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class loadNamesHere : MonoBehaviour
{
	public TextMesh tm;
	public string levelname = "Mall";
	private string templb = "lb_mall_time";

	public virtual void Main()
	{
	}
}
