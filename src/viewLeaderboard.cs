/*
 * A button that shrinks briefly when clicked, plays its sound if any, then restores its scale and
 * opens the named leaderboard through GooglePlaySingleton.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class viewLeaderboard : MonoBehaviour {
	private Vector3 startScale;
	private Vector3 onClickScale;
	public string leaderboard = "mall_time";
	
	public virtual void Start () {
		startScale = transform.localScale;
		onClickScale = new Vector3(startScale.x*0.88f,startScale.y*0.9f,startScale.z);	
	}
	
	public virtual IEnumerator Click () {		
		if (audio){
			audio.Play();
		}
		transform.localScale = onClickScale;
		// The pause is skipped while time is stopped, since WaitForSeconds would never finish at
		// timeScale 0.
		if (Time.timeScale > 0){
			yield return new WaitForSeconds(0.1f);
		}
		transform.localScale = startScale;		
		GooglePlaySingleton.Instance.ShowScores(leaderboard);
	}
}
