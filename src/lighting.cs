/*
 * Adds no behaviour: its only method, Main, is empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class lighting : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
