/*
 * Quits the application when the Escape key is pressed.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class escape : MonoBehaviour
{
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
}
