/*
 * Once at start, shows the saved Score from PlayerPrefs as the high-score text; a missing key
 * shows 0.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class hiscore : MonoBehaviour
{
    public TextMesh teksti;
    public virtual void Start()
    {
        teksti = (TextMesh) this.gameObject.GetComponent(typeof(TextMesh));
        teksti.text = "HI-SCORE: " + PlayerPrefs.GetInt("Score");
    }
}
