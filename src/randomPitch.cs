/*
 * Gives this object's audio a random pitch between min and max when it wakes.
 */
using UnityEngine;

public class randomPitch : MonoBehaviour
{
	public float min=0.6f;
	public float max=1.2f;	


	void Awake ()
	{
		if(audio)audio.pitch=Random.Range (min, max);
		
	}
	
}
