/*
 * Waits delay seconds, spawns the explosion prefab at this position if one is set, then destroys
 * the object a twentieth of a second later.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class destroyDelay : MonoBehaviour
{
    public float delay = 3;
    public Transform explosionPrefab;
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(this.delay);
        if (explosionPrefab)
            Instantiate(explosionPrefab, this.transform.position, Quaternion.Euler(0, 0, 0));
        yield return new WaitForSeconds(0.05f);
        Destroy(this.gameObject);
    }
}
