/*
 * At Start, writes "WORLD RANK: " plus the string saved under "<loaded scene>_rank" into the
 * TextMesh, or N/A when that key is absent, using its own TextMesh if none is assigned.
 */
using UnityEngine;
using System;

[Serializable]
public class showRank : MonoBehaviour
{
    public TextMesh teksti;
    public virtual void Start()
    {
        if (!this.teksti) teksti = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh));
        teksti.text = " ";
        string levelrank = null;
        levelrank = Application.loadedLevelName + "_rank";
        if (PlayerPrefs.HasKey(levelrank))
        {
            teksti.text = "WORLD RANK: " + PlayerPrefs.GetString(levelrank);
        }
        else teksti.text = "WORLD RANK: N/A";
    }
}
