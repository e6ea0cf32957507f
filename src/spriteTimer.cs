/*
 * Each frame, shows the sprite from frames picked by the hundredths digit of Score.time, starting
 * on the first sprite.
 */
using UnityEngine;
using System;

[Serializable]
public class spriteTimer : MonoBehaviour
{
    public int indeksi = 1;
    public int index;
    public float fps = 60f;
    public Sprite[] frames;
    private SpriteRenderer spriteRenderer;
    public virtual void Start()
    {
        spriteRenderer = (SpriteRenderer)this.renderer;
        if (frames.Length > 1) spriteRenderer.sprite = frames[0];
    }
    public virtual void Update()
    {
        if (frames.Length < 1) return;
        // The hundredths digit of Score.time, e.g. 12.347 rounds to 1235, giving index 5.
        index = (int)Mathf.Round(Score.time * 100);
        index %= 10;
        // The digit runs 0 to 9, so frames needs at least ten entries here.
        spriteRenderer.sprite = frames[index];
        print(index);
    }
}
