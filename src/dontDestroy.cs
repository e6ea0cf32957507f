/*
 * Keeps its object alive across scene loads until the scene named title is loaded, where Update
 * destroys it.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class dontDestroy : MonoBehaviour
{
    public virtual void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Application.loadedLevelName == "title")
            Destroy(this.gameObject);
    }
}
