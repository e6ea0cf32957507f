/*
 * Averages the frame rate over updateInterval seconds and shows it in an attached GUIText, or as a
 * GUI label when there is none.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{
    public float updateInterval = 0.5f;
    private float accum;
    private int frames;
    private float timeleft;
    public virtual void Start()
    {
        timeleft = updateInterval;
    }

    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Summing timeScale/deltaTime and dividing by frames gives a mean rate. For example, 30
        // frames of 1/60 s at scale 1 show 60.0FPS.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if (!(timeleft > 0))
        {
            if (this.guiText)
                this.guiText.text = ((string.Empty + (accum / frames).ToString("f1")) + "FPS");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }

    public virtual void OnGUI()
    {
        // Checking frames > 0 avoids dividing by zero right after a reset.
        if (!this.guiText && frames > 0)
            GUI.Label(new Rect(10, 10, 100, 20), ((string.Empty + (accum / frames).ToString("f1")) + "FPS"));
    }
}
