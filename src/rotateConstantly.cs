/*
 * Spins the object every frame at spinni degrees per second about each enabled local axis.
 * Enabling several axes applies all of those rotations each frame.
 */
using UnityEngine;

public class rotateConstantly : MonoBehaviour {
	public int spinni=10;
	
	public bool x=false;
	public bool y=true;
	public bool z=false;

	void Update ()
	{
		
		if(x)
		{
		transform.Rotate(Vector3.right * Time.deltaTime*spinni);
		}
		
		if(y)
		{
		transform.Rotate(Vector3.up * Time.deltaTime*spinni);
		}
		
		if(z)
		{
		transform.Rotate(Vector3.forward * Time.deltaTime*spinni);
		}
	
	}
}
