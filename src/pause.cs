/*
 * Toggles pause on Escape by swapping the GUI and pause cameras and setting Time.timeScale to 0 or
 * 1, with core.isPaused recording which state is active.
 */
using UnityEngine;

public class pause : MonoBehaviour {
	
	public core core;
	public Camera pauseCam;
	public Camera guiCam;

	void Awake ()
	{
		core.isPaused=false;
		pauseCam.enabled=false;
		guiCam.enabled=true;
	}
	
	void Update ()
	{
		// Escape is ignored once the game is over.
		if(Score.gameOver)return;
		if(Input.GetKeyDown(KeyCode.Escape)&&!core.isPaused)Pause ();
		else if(Input.GetKeyDown(KeyCode.Escape)&&core.isPaused)UnPause ();
		
		
	}
	
	public void Pause ()
	{
		guiCam.enabled=false;
		pauseCam.enabled=true;
		Time.timeScale=0;
		core.isPaused=true;
		
	}
	
	
	public void UnPause ()
	{
		pauseCam.enabled=false;
		guiCam.enabled=true;
		Time.timeScale=1;
		core.isPaused=false;
		
	}
	

	
}
