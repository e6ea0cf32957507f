/*
 * Tiles the material's texture on both axes by the object's x scale, truncated to an integer.
 */
using UnityEngine;

[System.Serializable]
public class tiling : MonoBehaviour {

	public int x = 30;

	public virtual void Start () {
		x = (int)transform.localScale.x;
		renderer.material.mainTextureScale = new Vector2 (x,x);					
	}
}
