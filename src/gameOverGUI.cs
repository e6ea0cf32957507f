/*
 * Shows its renderer only on the restart screen; with newRecord set, it shows only when that
 * restart also has a new record. The collider is switched off at start and back on with the plain
 * restart display.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class gameOverGUI : MonoBehaviour
{
    public bool newRecord = false;
    public virtual void Start()
    {
        if (this.collider)
            this.collider.enabled = false;
        this.gameObject.renderer.enabled = false;
    }

    public virtual void Update()
    {
        if (newRecord == false)
        {
            if (Score.restart)
            {
                this.gameObject.renderer.enabled = true;
                if (this.collider)
                    this.collider.enabled = true;
            }
            else
                this.gameObject.renderer.enabled = false;
        }
        else
        {
            // This mode never touches the collider, so it stays disabled from Start.
            if (Score.restart && Score.newRecord)
                this.gameObject.renderer.enabled = true;
            else
                this.gameObject.renderer.enabled = false;
        }
    }
}
