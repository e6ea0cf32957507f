/*
 * A text-only start button. Click resets the shown time and dims the label for 0.1 seconds. It
 * then sets up the settings keys, shows LOADING and loads whereTo.
 */
using UnityEngine;
using System.Collections;

public class buttonStartNew : MonoBehaviour {

	public float enemySpeed = 19;
	public TextMesh teksti;

	public string whereTo = "mall";
	public string level = "mall";

	public string initText = "NEW GAME";
	public Color[] colors;

	void Start () {
		teksti = gameObject.GetComponent<TextMesh>();
		teksti.text = initText;
		colors = new Color[2];

		colors[0] = new Color(0.7f, 0.7f, 0.7f, 0.5f);
		// The label's own color is kept here so it can be restored after the press dims it.
		colors[1] = teksti.color;
	} 

	IEnumerator Click () {
	
		Score.niceTime = "00:00.00";
		
		Time.timeScale = 1; 
		
		if (audio){
			audio.Play();
		}
		
		teksti.color = colors[0];
		
		yield return new WaitForSeconds(0.1f);
		
		teksti.color = colors[1];
		
		if(!PlayerPrefs.HasKey("MusicVolume")) 
			PlayerPrefs.SetFloat("MusicVolume",1);
		
		if(!PlayerPrefs.HasKey("SFXVolume")) 
			PlayerPrefs.SetFloat("SFXVolume",1);
		
		//setpoints = score
		if(!PlayerPrefs.HasKey("Score")) 
			PlayerPrefs.SetInt("Score",0);
		
		//play time
		if(!PlayerPrefs.HasKey("Time")) 
			PlayerPrefs.SetInt("Time",0);
		
		// Unlike the keys around them, ESpeed and Levelname are overwritten on every start.
		PlayerPrefs.SetFloat("ESpeed", enemySpeed);

		PlayerPrefs.SetString("Levelname", level);

		if(!PlayerPrefs.HasKey("PlayerName")) 
 			PlayerPrefs.SetString("PlayerName", "Player name");

		// RecordName takes the current PlayerName only when no record name exists yet.
		if(!PlayerPrefs.HasKey("RecordName"))
			PlayerPrefs.SetString("RecordName", PlayerPrefs.GetString("PlayerName"));
		
		PlayerPrefs.Save();
		
		teksti.text = "LOADING";
		Mainos.LuoInterstitiaali();
		// Waiting one frame lets the LOADING text draw before the scene load starts.
		yield return null;
		Application.LoadLevel(whereTo);

	} 
}
