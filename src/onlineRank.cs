/*
 * Shows a world rank on a TextMesh and, once the level's saved time reaches minTimeForRank, asks
 * HSCtrlLite to check the rank online. The check runs once from Start, while Update redraws the
 * label every frame from PlayerPrefs, so a value saved later under levelname + "_rank" appears
 * without further calls.
 */
using UnityEngine;
using System.Collections;

public class onlineRank : MonoBehaviour
{
    public TextMesh tm;
    public HSCtrlLite HSCtrl;
    public float updateFrequency=5;
    public string levelname="mall";
    public float minTimeForRank=10;
    
    string levelcode;


    void Awake()
    {
        
        // Falls back to components on this object and its parent. Update assumes tm is set by this
        // point.
        if(!tm)tm=gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
        if(!HSCtrl)HSCtrl=transform.parent.gameObject.GetComponent(typeof(HSCtrlLite)) as HSCtrlLite;
        
        // The time key is built once here and used by both the threshold check and the rank
        // request.
        levelcode = levelname + "_time";
        
    }
    
    void Start ()
    {
        if(PlayerPrefs.GetFloat(levelcode)>=minTimeForRank)StartCoroutine(GetRank());
        
    }

    
    void Update ()
    {
        tm.text="WORLD RANK "+PlayerPrefs.GetString(levelname+"_rank");
    }
    
    public IEnumerator GetRank ()
    {
        if(PlayerPrefs.GetFloat(levelcode)>=minTimeForRank)
        {
            yield return StartCoroutine(HSCtrl.checkRank(levelcode));
        }
    }
    
    
    public void ResetRank()
    {
        tm.text=" ";
    }
}
