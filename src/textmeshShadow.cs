/*
 * Copies referText's text into this object's own TextMesh at start and every frame, keeping the
 * two labels identical.
 */
using UnityEngine;

[System.Serializable]
public class textmeshShadow : MonoBehaviour {

	public TextMesh teksti;
	public TextMesh referText;

	public virtual void Start () {
		teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		teksti.text = referText.text;
	}
	
	public virtual void Update () {
		teksti.text = referText.text;
	}
}
