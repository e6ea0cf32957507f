// Stand-in for the iTween animation library: Hash, and MoveBy, which after "delay" moves the
// object by "x"/"y"/"z" (in its own space) over "time" seconds (1 by default) with the easing that
// "easeType" names. Written here from the game's calls.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 amount, moved;
	float delay, duration = 1, elapsed;
	string easeType = "easeOutExpo";

	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveBy (GameObject target, Hashtable args)
	{
		var tween = (iTween)target.AddComponent (typeof (iTween));
		tween.amount = new Vector3 (Number (args, "x"), Number (args, "y"), Number (args, "z"));
		tween.delay = Number (args, "delay");
		if (args.ContainsKey ("time")) tween.duration = Number (args, "time");
		if (args.ContainsKey ("easeType")) tween.easeType = (string)args["easeType"];
	}

	static float Number (Hashtable args, string key) { return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : 0; }

	public virtual void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = Mathf.Clamp01 ((elapsed - delay) / duration);
		Vector3 now = amount * Ease (t);
		transform.Translate (now - moved, Space.Self);
		moved = now;
		if (t >= 1) Destroy (this);
	}

	float Ease (float t)
	{
		switch (easeType) {
		case "linear": return t;
		case "easeOutCubic": return 1 - Mathf.Pow (1 - t, 3);
		case "easeOutBack": { const float s = 1.70158f; float u = t - 1; return 1 + (s + 1) * u * u * u + s * u * u; }
		default: return t >= 1 ? 1 : 1 - Mathf.Pow (2, -10 * t);
		}
	}
}
