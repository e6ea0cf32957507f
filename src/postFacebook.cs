/*
 * Posts a fixed message through EasySocial when Click runs, but only if posting is available.
 */
using UnityEngine;

public class postFacebook : MonoBehaviour {
	
	void Start () {
	
	}
	

	void Update () {
		
	}
	
	public void Click ()
	{
		
		if (EasySocial.CanPostToFacebook())
   		EasySocial.PostToFacebook("EasySocial post to facebook.", null, null);
   		
	}
}
