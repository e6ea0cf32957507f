/*
 * Splode takes one hit point; at zero or below, it spawns the explosion prefab if one is set and
 * deactivates the object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class explode : MonoBehaviour
{
    public GameObject exploPrefab;
    public int hp;
    public virtual void Splode()
    {
        hp--;
        if (hp <= 0)
        {
            if (exploPrefab)
                Instantiate(exploPrefab, this.transform.position, Quaternion.identity);
            this.gameObject.SetActive(false);
        }
    }
}
