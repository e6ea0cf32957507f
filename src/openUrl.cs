/*
 * Button that shrinks to 90% of its size for 0.1 seconds when Click runs, then restores its size
 * and opens url.
 */
using UnityEngine;
using System.Collections;

public class openUrl : MonoBehaviour {

    public string url="http://facebook.com/";
    
    Vector3 startScale;
    Vector3 onClickScale;
    
    
   
    void Start()
    {
        startScale=transform.localScale;
        // startScale must be captured before Click runs, or the button would be restored to a zero
        // scale.
        onClickScale=startScale*0.9f;
    }
    
    public IEnumerator Click () {
        

        
        transform.localScale=onClickScale;
        
        yield return new WaitForSeconds (0.1f);
        
        
        transform.localScale=startScale;
        Application.OpenURL(url);
    }

}
