/*
 * A single panel serves both the game-over and pause screens. Each frame it reparents itself under
 * the GUI camera on restart, or under the pause camera while paused, and hides otherwise. Restart
 * takes priority over pause. The cameras default to the objects named Camera_GUI and Camera_PAUSE.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class gameOverPauseGUI : MonoBehaviour
{
    public Camera pauseCAM;
    public Camera guiCAM;
    public virtual void Start()
    {
        if (!pauseCAM)
            pauseCAM = GameObject.Find("Camera_PAUSE").camera;
        if (!guiCAM)
            guiCAM = GameObject.Find("Camera_GUI").camera;
        this.gameObject.renderer.enabled = false;
    }

    public virtual void Update()
    {
        if (Score.restart)
            GameOverGUI();
        else
        {
            if (core.isPaused && !Score.restart)
                PauseGUI();
            else
                this.gameObject.renderer.enabled = false;
        }
    }

    public virtual void GameOverGUI()
    {
        this.transform.parent = guiCAM.transform;

        // Only the local height is zeroed, so the panel keeps its x and z offset under the new
        // parent.
        UnityEngine.Vector3 position = this.transform.localPosition;
        position.y = 0;
        this.transform.localPosition = position;

        // The two modes differ only in parent camera and layer number, 9 here and 10 for pause.
        this.gameObject.layer = 9;
        this.gameObject.renderer.enabled = true;
    }

    public virtual void PauseGUI()
    {
        this.transform.parent = pauseCAM.transform;

        UnityEngine.Vector3 position = this.transform.localPosition;
        position.y = 0;
        this.transform.localPosition = position;

        this.gameObject.layer = 10;
        this.gameObject.renderer.enabled = true;
    }
}
