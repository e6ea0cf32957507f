/*
 * On Click, restores normal time, plays its sound, waits 0.1 seconds, shows the second sprite
 * frame and loads whereTo one frame later.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class spriteButtonGoTo : MonoBehaviour
{
    public string whereTo = "game";
    public Sprite[] frames;
    private SpriteRenderer spriteRenderer;
    public virtual void Start()
    {
        spriteRenderer = (SpriteRenderer)this.renderer;
        if (frames.Length > 1) spriteRenderer.sprite = frames[0];
    }
    public virtual IEnumerator Click()
    {
        // Set first because WaitForSeconds uses scaled time and would never finish while paused at
        // 0.
        Time.timeScale = 1f;
        if (this.audio) this.audio.Play();
        yield return new WaitForSeconds(0.1f);
        if (frames.Length > 1) spriteRenderer.sprite = frames[1];
        yield return null;
        Application.LoadLevel(whereTo);
    }
}
