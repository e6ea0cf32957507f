/*
 * Shows the stored RecordName on a TextMesh, refreshed every frame. Start finds the TextMesh on
 * the same object when none is assigned and seeds an empty name if the key is missing.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class myNameIs : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextMesh teksti;

    public myNameIs()
    {
    }

    public virtual void Start()
    {
        if (!teksti)
        {
            teksti = (UnityEngine.TextMesh)gameObject.GetComponent(typeof(UnityEngine.TextMesh));
        }

        if (!UnityEngine.PlayerPrefs.HasKey("RecordName"))
        {
            UnityEngine.PlayerPrefs.SetString("RecordName", string.Empty);
        }
    }

    public virtual void Update()
    {
        // If the key is deleted later, this returns early and the text keeps its last value.
        if (!UnityEngine.PlayerPrefs.HasKey("RecordName"))
        {
            return;
        }

        teksti.text = RuntimeServices.op_Addition(UnityEngine.PlayerPrefs.GetString("RecordName"), "");
    }

    public new virtual void Main()
    {
    }
}
