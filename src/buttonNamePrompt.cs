using UnityEngine;
using System.Collections;

public class buttonNamePrompt : MonoBehaviour {

public Material[] materials;
public string whereTo = "title";
private string secretKey = "SECRET_KEY_PLACEHOLDER";
public string nameUrl = "http://games.example/demoday/checkname.php?";
public string aika;
public float aikaNum;
private bool busy;

	public void Start () {

	} 

	public void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Return))
				StartCoroutine (Click ());
	} 

	/// <summary>
	/// Runs one registration at a time; a press while one runs is ignored.
	/// </summary>
	public IEnumerator Click () {
		if (busy) yield break;
		busy = true;
	
		renderer.material = materials[1];
		Time.timeScale = 1; 

		if (audio)
			audio.Play();
		yield return new WaitForSeconds(0.1f);

		renderer.material = materials[0];

		// a name has been entered

		PlayerPrefs.SetInt("NameEntered", 1);

		PlayerPrefs.Save();

		// Waits for registration to finish before reading the "Registered" flag it sets.
		yield return StartCoroutine(gameObject.GetComponent<register>().Register(PlayerPrefs.GetString("PlayerName")));

		if(PlayerPrefs.GetInt("Registered") > 0){
			PlayerPrefs.SetString("RecordName", PlayerPrefs.GetString("PlayerName"));
			PlayerPrefs.Save();
			Application.LoadLevel(whereTo);
		}

		else if(PlayerPrefs.GetInt("Registered") <= 0 && gameObject.GetComponent<register>().usercreated) {

			// timeout, no internet connection, wait some seconds and go
			yield return new WaitForSeconds(2.2f);
			// Leaves only when registration failed but a user was created; otherwise the player
			// stays on this screen.
			Application.LoadLevel(whereTo);
		}
		busy = false;


	} 
}
