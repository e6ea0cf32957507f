/*
 * Draws a fixed label at the screen position of target, as seen through this object's camera.
 */
using System;
using UnityEngine;

[System.Serializable]
public class indikaattori : MonoBehaviour
{
	public Transform target;
	private Vector3 screenPos;

	public virtual void Update()
	{
		screenPos = this.camera.WorldToScreenPoint(target.position);
		// Screen points count y from the bottom and GUI rects from the top, so y is flipped.
		screenPos.y = Screen.height - screenPos.y;
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(screenPos.x,screenPos.y,120,20),"teksti");
	}

	public virtual void Main()
	{
	}
}
