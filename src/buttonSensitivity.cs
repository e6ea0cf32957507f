/*
 * Each click raises the stored Sensitivity by 0.5 and wraps it to min once it leaves [min, max).
 * The player object is then sent Sensitivity so it reads the value again.
 */
using UnityEngine;

public class buttonSensitivity : MonoBehaviour {

public Material[] materials;
public TextMesh teksti;
public bool disableIfNotPaused;

public float min = 3f;
public float max = 6.5f;

public GameObject player;

	void Update () {
		
		if (disableIfNotPaused && !core.isPaused)
			return;
		
		teksti.text = "TURNSPEED: " + PlayerPrefs.GetFloat("Sensitivity");
	} 
	
	void Click () {

	
	renderer.material = materials[1];

	if (audio)
		audio.Play();

	renderer.material = materials[0];

		PlayerPrefs.SetFloat("Sensitivity", PlayerPrefs.GetFloat("Sensitivity") + 0.5f);

		// Max is exclusive: with 3 and 6.5, a click at 6.0 gives 6.5, which fails the check and
		// resets to 3.
		if(PlayerPrefs.GetFloat("Sensitivity") >= min && PlayerPrefs.GetFloat("Sensitivity") < max)
			player.SendMessage("Sensitivity", 0);

		else {
			PlayerPrefs.SetFloat("Sensitivity", min);
			player.SendMessage("Sensitivity", 0);
		}


	} 
}
