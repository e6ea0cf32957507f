/*
 * Moves the menu along z between the positions in targets, one index at a time, driven by keys 1
 * and 2 or by Forward and Backward messages. mones holds the current index. Awake sets it to 1
 * and, unless aloitaNollasta is set, moves it to the index in Score.alkuMenu and snaps there. A
 * 0.4 second delay after each move blocks further moves, and the lock flag is refreshed only in
 * Update.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class menuScroll : UnityEngine.MonoBehaviour
{
    public float lerp;

    public float target;

    public float[] targets;

    public int mones;

    private float clickdelay;

    private bool clickLock;

    public bool aloitaNollasta;

    public menuScroll()
    {
        lerp = 1f;
    }

    public virtual void Awake()
    {
        mones = 1;
        if (!aloitaNollasta)
        {
            Aloituspaikka(Score.alkuMenu);
        }
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown("2"))
        {
            Forward();
        }

        if (UnityEngine.Input.GetKeyDown("1"))
        {
            Backward();
        }

        if (clickdelay > 0)
        {
            clickLock = true;
            clickdelay -= UnityEngine.Time.deltaTime;
        }
        else
        {
            clickLock = false;
        }
    }

    public virtual void Forward()
    {
        if (clickLock)
        {
            return;
        }

        clickdelay = 0.4f;
        mones++;
        // The index clamps at the last entry, so at the end stepMove is only the remaining
        // distance, which is zero if the menu is already there. Example: targets {0, 10, 20} at z
        // 10 and index 1 moves to index 2 and tweens by +10.
        if (mones >= targets.Length)
        {
            mones = targets.Length - 1;
        }

        target = targets[mones];
        var stepMove = target - transform.position.z;
        iTween.MoveBy(gameObject, iTween.Hash("z", stepMove, "easeType", "easeOutCubic", "loopType", "none", "delay", 0.03f));
    }

    public virtual void Backward()
    {
        if (clickLock)
        {
            return;
        }

        clickdelay = 0.4f;
        mones--;
        if (mones < 0)
        {
            mones = 0;
        }

        target = targets[mones];
        var stepMove = target - transform.position.z;
        iTween.MoveBy(gameObject, iTween.Hash("z", stepMove, "easeType", "easeOutBack", "loopType", "none", "delay", 0.03f));
    }

    public virtual void Aloituspaikka(int numero)
    {
        mones = numero;
        // Clamps the index into range and sets z directly, without a tween. targets must be
        // non-empty, or the lookup throws.
        if (mones < 0)
        {
            mones = 0;
        }
        else if (mones >= targets.Length)
        {
            mones = targets.Length - 1;
        }

        target = targets[mones];
        UnityEngine.Vector3 position;
        position = transform.position;
        position.z = target;
        transform.position = position;
    }

    public new virtual void Main()
    {
    }
}
