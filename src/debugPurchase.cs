/*
 * Shows a top-right label saying whether the saved PakoPremium flag equals 1, the premium version
 * without ads.
 */
using UnityEngine;

[System.Serializable]
public class debugPurchase : MonoBehaviour {

	
	public virtual void OnGUI()
	{
		
		if(PlayerPrefs.GetInt("PakoPremium")== 1) GUI.Label(new Rect(Screen.width -200, 10, 200,20), "PREMIUM version, NO ADS.");
		else GUI.Label(new Rect(Screen.width - 200, 10, 200,20), "FREE version with ads.");
		
	}
}
