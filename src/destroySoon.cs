/*
 * Destroys its game object twenty seconds after it starts.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class destroySoon : MonoBehaviour
{
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(20);
        Destroy(this.gameObject);
    }
}
