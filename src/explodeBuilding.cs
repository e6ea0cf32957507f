/*
 * Blows up a building on collision: adds its value to the score, spawns an optional explosion, and
 * destroys the building.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class explodeBuilding : MonoBehaviour
{
    public GameObject exploPrefab;
    public int value = 1;
    public virtual void Explode()
    {
        Score.Add(value);
        if (exploPrefab)
            Instantiate(exploPrefab, this.transform.position, this.transform.rotation);
        Destroy(this.gameObject);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Players always trigger it; enemies trigger it only when the relative speed is above
        // 0.05; any other object is ignored.
        if (collision.gameObject.tag != "Player")
        {
            if (collision.gameObject.tag != "Enemy")
            {
                return;
            }

            if (collision.relativeVelocity.magnitude <= 0.05f)
            {
                return;
            }
        }

        Explode();
    }
}
