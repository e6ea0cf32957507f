/*
 * Calls three Mainos methods one frame apart at start, then Score.AdTime when Score.adTime is
 * true.
 */
using UnityEngine;
using System.Collections;


public class AdTimeCheck : MonoBehaviour {

	public virtual IEnumerator Start () {
		Mainos.NaytaInterstitiaali();
		yield return null;
		Mainos.LuoBanneri();
		yield return null;
		Mainos.NaytaBanneri();
		if (Score.adTime) Score.AdTime();
	}
}
