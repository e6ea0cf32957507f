/*
 * Displays the player's online rank for one board on a TextMesh. It polls HSCtrlLite.checkRank
 * once at start and then every updateFrequency seconds after a two-second wait. The board key is
 * levelname plus _time, which gives global_time by default.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class onlineGlobalRank : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextMesh tm;

    public HSCtrlLite HSCtrl;

    public float updateFrequency;

    public string levelname;

    private string levelcode;

    public onlineGlobalRank()
    {
        updateFrequency = 5f;
        levelname = "global";
    }

    public virtual void Awake()
    {
        if (!tm)
        {
            tm = (UnityEngine.TextMesh)gameObject.GetComponent(typeof(UnityEngine.TextMesh));
        }

        if (!HSCtrl)
        {
            // Falls back to the HSCtrlLite on the parent object, so this object must have a parent
            // when HSCtrl is unassigned.
            HSCtrl = (HSCtrlLite)transform.parent.gameObject.GetComponent(typeof(HSCtrlLite));
        }
    }

    public virtual void Start()
    {
        levelcode = RuntimeServices.op_Addition(levelname, "_time");
        StartCoroutine(GetRank());
        // InvokeRepeating on a method that returns IEnumerator would only create the enumerator,
        // so the repeats go through UpdateRank, which starts GetRank as a coroutine.
        InvokeRepeating("UpdateRank", 2, updateFrequency);
    }

    public virtual void UpdateRank()
    {
        StartCoroutine(GetRank());
    }

    public virtual IEnumerator GetRank()
    {
        // Waits for checkRank to finish before reading rank. If a poll outlasts updateFrequency,
        // several run at once and each writes the rank it ends with.
        yield return StartCoroutine_Auto(HSCtrl.checkRank(levelcode));
        tm.text = RuntimeServices.op_Addition("Rank #", HSCtrl.rank);
    }

    public new virtual void Main()
    {
    }
}
