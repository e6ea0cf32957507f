/*
 * Runs an explosion as soon as it starts: spawns debris and smoke prefabs, pushes nearby
 * rigidbodies away, and destroys itself. klik2 runs the same sequence again.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class explosion : MonoBehaviour
{
    public GameObject smoke;
    public GameObject debris;
    public float power = 10.0f;
    public float powerRadius = 3.0f;
    public bool useForce = true;
    public bool destroy = true;
    public virtual void Start()
    {
        kill();
    }

    public virtual void klik2()
    {
        kill();
    }

    public virtual void kill()
    {
        if (debris)
            Instantiate(debris, this.transform.position, this.transform.rotation);
        if (useForce)
            StartCoroutine(PushForce(this.transform.position, powerRadius));
        if (smoke)
            Instantiate(smoke, this.transform.position, this.transform.rotation);
        if (destroy)
            Destroy(this.gameObject);
    }

    public virtual IEnumerator PushForce(Vector3 location, float radius)
    {
        if (useForce)
        {
            var objectsInRange = Physics.OverlapSphere(location, radius);
            foreach (Collider col in objectsInRange)
                if (col.rigidbody)
                    col.rigidbody.AddExplosionForce(power, this.transform.position, radius, 3.0f);
        }

        yield return new WaitForSeconds(0.01f);
        if (destroy)
            Destroy(this.gameObject);
    }
}
