/*
 * Toggles the quality level between 0 and 1 and labels the button as shadows off or on.
 */
using UnityEngine;
using System.Collections;

public class buttonQuality : MonoBehaviour {
	
	public Material[] materials;
	public TextMesh teksti;
	public string whereTo = "game";
	public string initText = "QUIT";
	private string loadText = "LOADING";
	
	public int i;
	public string[] names;
	
	void Start () {
		names = QualitySettings.names;
		if(teksti)
			teksti.text = initText;
		
		// Any starting level above 0 shows ON, so level 3 shows ON and the first click then drops
		// it to 0.
		i = QualitySettings.GetQualityLevel();
		
		if(i > 0)
			teksti.text = "SHADOWS: ON";
		else
			teksti.text = "SHADOWS: OFF";
	} 
	
	IEnumerator Click () {
		
		//tappa materiaalin painalluksen ajan.
		//(vastaa pinnan taantuminen)
		if(materials.Length > 1)
			renderer.material = materials[1];
		
		Time.timeScale = 1;
		
		if (audio){
			audio.Play ();
		}
		
		// The pressed material stays for 0.1 seconds before the normal one returns.
		yield return new WaitForSeconds(0.1f);
		
		if(materials.Length > 0)
			renderer.material = materials[0];
		
		
		if(i < 1) {
			i = 1;
			teksti.text = "SHADOWS: ON";
		}
		
		else {
			i = 0;
			teksti.text = "SHADOWS: OFF";
		}
		
		// The true argument also applies the expensive changes, such as anti-aliasing, at once.
		QualitySettings.SetQualityLevel(i, true);
		
	} 
}
