/*
 * Shows the stored PSpeed value and steps it on each click. The new value is rounded, wrapped back
 * to min once it leaves min..max, and the player object is sent Speed so it reads the value again.
 */
using UnityEngine;

public class buttonPSpeed : MonoBehaviour {

	public Material[] materials = new Material[2];
	public TextMesh teksti;
	public bool disableIfNotPaused;
	
	public float min = 3f;
	public float max = 20f;
	public float step = 1f;
	
	public GameObject player;

	void Start () {
		if(!PlayerPrefs.HasKey("PSpeed"))
			PlayerPrefs.SetFloat("PSpeed",5);
	} 

	void Update () {

		if (disableIfNotPaused && !core.isPaused)
			return; 

		teksti.text = "PSpeed:\n" + PlayerPrefs.GetFloat("PSpeed");
	} 

	void Click () {

		renderer.material = materials[1];
		if (audio)
			audio.Play ();

		renderer.material = materials[0];

		float newSpeed = PlayerPrefs.GetFloat("PSpeed") + step;
		// This rounds to two decimals, so 5.1 + 0.2 is stored as 5.3 instead of a float like
		// 5.3000001.
		newSpeed = Mathf.Round(newSpeed * 100f) / 100f;
		PlayerPrefs.SetFloat("PSpeed", newSpeed);

		if(PlayerPrefs.GetFloat("PSpeed") >= min && PlayerPrefs.GetFloat("PSpeed") <= max)
			player.SendMessage("Speed", 0);

		else {
			// With the defaults of 3..20 and step 1, a click at 20 gives 21, which resets to 3.
			PlayerPrefs.SetFloat("PSpeed", min);
			player.SendMessage("Speed", 0);
		}
	} 
}
