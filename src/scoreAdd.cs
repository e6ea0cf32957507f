/*
 * Adds value to the global score whenever this component is disabled, which includes when its
 * object is destroyed.
 */
using UnityEngine;

public class scoreAdd : MonoBehaviour {
	
	public int value=1;
	
	void OnDisable () 
	{
		Score.Add (value);
	}
    
}
