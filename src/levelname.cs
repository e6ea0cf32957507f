/*
 * At Start, shows the loaded scene's name on a TextMesh, using this object's own TextMesh if none
 * is set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class levelname : MonoBehaviour
{
	public string ol = "mall";
	public TextMesh tm;

	public virtual void Start()
	{
		if (!tm)
		{
			tm = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		}
		ol = Application.loadedLevelName;
		tm.text = ol;
	}

	public virtual void Main()
	{
	}
}
