/*
 * Shows the renderer at start and hides it every frame while the game is over.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class gameOverHide : MonoBehaviour
{
    public virtual void Start()
    {
        this.gameObject.renderer.enabled = true;
    }

    public virtual void Update()
    {
        if (!Score.gameOver)
            return;
        this.gameObject.renderer.enabled = false;
    }
}
