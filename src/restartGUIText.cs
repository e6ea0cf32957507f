/*
 * Shows the TextMesh only while a restart is pending, and sets the text to RESTARTING... for a
 * manual restart. Otherwise it keeps whatever text it already has.
 */
using UnityEngine;

public class restartGUIText : MonoBehaviour {
    public TextMesh teksti;
	
	
	void Start ()
	{
	    
		gameObject.renderer.enabled=false;
		if(!teksti)teksti=gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
	}
	
	void Update()
	{
		if(Score.restart||Score.manualRestart)  gameObject.renderer.enabled=true;
		else gameObject.renderer.enabled=false;  
		
		if(Score.manualRestart)teksti.text="RESTARTING...";
	}
	

}
