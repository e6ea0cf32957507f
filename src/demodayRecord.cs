/*
 * Once at start, sets the attached TextMesh to the saved player name followed by a new-highscore
 * message.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class demodayRecord : MonoBehaviour
{
    public TextMesh teksti;
    public virtual void Start()
    {
        teksti = (TextMesh) this.gameObject.GetComponent(typeof(TextMesh));
        teksti.text = PlayerPrefs.GetString("PlayerName") + " NEW HIGHSCORE!";
    }
}
