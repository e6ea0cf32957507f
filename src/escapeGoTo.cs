/*
 * Loads the scene named by whereTo, title by default, when Escape is pressed.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class escapeGoTo : MonoBehaviour
{
    public string whereTo = "title";
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel(whereTo);
    }
}
