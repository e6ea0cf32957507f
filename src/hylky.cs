using UnityEngine;

/// <summary>
/// A wreck in pooleri's pool: Hold parks it, without gravity and standing still, until
/// pooleri.Uusi turns its gravity on and pushes it.
/// </summary>
[System.Serializable]
public class hylky : MonoBehaviour {
	
	public virtual void Hold () {
		rigidbody.useGravity = false;
		rigidbody.velocity = Vector3.zero;
	}
}
