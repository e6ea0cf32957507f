/*
 * Rate button. Click restores normal time, switches to the pressed material and shrinks for 0.1
 * seconds, then restores its look, resets NagTime, shows YES!, opens url and loads the title scene
 * one second later.
 */
using UnityEngine;
using System.Collections;

public class rate : MonoBehaviour {
    public Material[] materials;
    public string url="market://details?id=com.example.pako";
    public TextMesh teksti;
    Vector3 startScale;
    Vector3 onClickScale;
    
    
   
    void Start()
    {
        startScale=transform.localScale;
        onClickScale=startScale*0.9f;
    }
    
    public IEnumerator Click () {
        
        // Time must run at scale 1 here, or WaitForSeconds would never finish while the game is
        // paused.
        Time.timeScale=1;
        
        if(materials.Length>1)renderer.material=materials[1];
        if(audio)audio.Play();
        
        transform.localScale=onClickScale;
        
        yield return new WaitForSeconds (0.1f);
        
        transform.localScale=startScale;
        if(materials.Length>0)renderer.material=materials[0];
        PlayerPrefs.SetInt("NagTime",20);//Reset the interval for rate nagging
        if(teksti)teksti.text="YES!";
        Application.OpenURL(url);
        yield return new WaitForSeconds (1);
        Application.LoadLevel("title");
    }
}
