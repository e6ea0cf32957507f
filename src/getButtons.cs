/*
 * Turns presses on on-screen buttons into the static left and right steering flags. While the
 * primary button is held, a ray from the camera picks the collider under the pointer. Releasing
 * the button clears both flags.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class getButtons : MonoBehaviour
{
    [NonSerialized]
    public static bool left = false;
    [NonSerialized]
    public static bool right = false;
    public Camera cam;
    private float timer = 0;
    private bool timerDone;
    public virtual void Start()
    {
        if (!cam)
            cam = (Camera) this.gameObject.GetComponent(typeof(Camera));
    }

    public virtual void Update()
    {
        if (!(this.timer <= 0))
            this.timer -= Time.deltaTime;
        if (!(this.timer > 0))
            timerDone = true;
        else
            timerDone = false;
        if (Input.GetMouseButton(0))
        {
            // Ray from cam through the touch; only colliders named buttonRight or buttonLeft
            // steer.
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            hit = default(RaycastHit);
            if (Physics.Raycast(ray, out hit))
            {
                // The first frame of a touch clicks the button it hits.
                if (Input.GetMouseButtonDown(0))
                    hit.collider.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
                if (hit.collider.name == "buttonRight")
                {
                    right = true;
                    left = false;
                }
                else
                {
                    // Hitting any other collider leaves the flags as they were, so sliding off a
                    // button keeps steering in the same direction.
                    if (hit.collider.name == "buttonLeft")
                    {
                        left = true;
                        right = false;
                    }
                }
            }
        }
        else
        {
            left = false;
            right = false;
        }
    }
}
