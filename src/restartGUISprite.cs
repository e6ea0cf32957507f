/*
 * Shows its sprite only while Score.restart or Score.manualRestart is set, switching to the second
 * frame for a manual restart.
 */
using UnityEngine;

public class restartGUISprite : MonoBehaviour {
	public Sprite[] frames;
	
	private SpriteRenderer spriteRenderer;

	public restartGUISprite ()
	{
		
	}
	

	void Start ()
	{
		spriteRenderer = renderer as SpriteRenderer;
		
		gameObject.renderer.enabled=false;
		// Frame 0 is only set when there are at least two frames. With a single frame, the
		// renderer keeps its own sprite.
		if(frames.Length>1)spriteRenderer.sprite=frames[0];
	}
	void Update ()
	{
		
	
	
		if(Score.restart||Score.manualRestart)  gameObject.renderer.enabled=true;
		else gameObject.renderer.enabled=false;  
    
        if(Score.manualRestart&&frames.Length>1)spriteRenderer.sprite=frames[1];
	
	}
    
    
}
