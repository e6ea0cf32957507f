/*
 * Draws two on-screen labels: a version line with the screen resolution, and the device model,
 * processor type and processor count.
 */
using System;
using UnityEngine;

[System.Serializable]
public class info : MonoBehaviour
{
	public virtual void OnGUI()
	{
		GUI.Label(new Rect(5,5,Screen.width,50),"PAKO test version 1310 @ " + Screen.width +"x"+ Screen.height);
		GUI.Label(new Rect(5,25,Screen.width,50),string.Empty + SystemInfo.deviceModel + "\n" + SystemInfo.processorType + ", " + SystemInfo.processorCount);
	}

	public virtual void Main()
	{
	}
}
