/*
 * Fills a TextMesh leaderboard with placeholder rows, then replaces them with the text HSCtrlLite
 * holds once its getScores coroutine has finished for levelName.
 */
using UnityEngine;
using System.Collections;

public class onlineScores : MonoBehaviour {
	
	public TextMesh tm;
	public HSCtrlLite HSCtrl;
	
	public string levelName="mall";
	/// <summary>
	/// Ten placeholder rows, shown before results arrive and restored by ResetScore.
	/// </summary>
	string defaultString="...            \n...            \n...            \n...            \n...            \n...            \n...            \n...            \n...            \n...            ";


	void Awake ()
	{
	    
	    if(!tm)tm=gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
        if(!HSCtrl)HSCtrl=transform.parent.gameObject.GetComponent(typeof(HSCtrlLite)) as HSCtrlLite;
        
        tm.text=defaultString;


		
	}
	
	void Start ()
	{
		StartCoroutine(FullScore());
	}
	
	public IEnumerator FullScore ()
	{
	    
	    tm.text=defaultString;
		// The label is only copied from myText after the request coroutine ends.
		yield return StartCoroutine(HSCtrl.getScores(levelName));
		tm.text=HSCtrl.myText;


	}
	public void ResetScore()
	{
	    tm.text=defaultString;
	}
}
