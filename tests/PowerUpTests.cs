/*
 * Checks the three power-up items against a tagged player. Pick places an item on the player and
 * sets its duration to 1 s. The tests then read the Score flags, Time.timeScale and the body's
 * material colour, which highlight switches to each item's material and back. A second pick of the
 * same item restarts the effect for its full duration.
 */
using UnityEngine;
using Xunit;

/// <summary>Power-ups.</summary>
public class PowerUpTests : GameTest
{
	/// <summary>
	/// Counts Bump messages, so the test can see that the godmode sparks reached the enemy.
	/// </summary>
	class bumpable : MonoBehaviour { public int bumps; void Bump () { bumps++; } }

	static Material Colored (Color c) { return new Material { color = c }; }

	/// <summary>The player runs into the item; its effect lasts 1 s.</summary>
	static void Pick<T> (GameObject player, GameObject explo = null) where T : MonoBehaviour
	{
		// The item sits at the player's position, so the two colliders overlap at once.
		var item = Make (typeof (T).Name, typeof (BoxCollider));
		item.transform.position = player.transform.position;
		var script = item.AddComponent<T> ();
		// Reflection sets the public fields duration and exploPrefab by name. Every item type used
		// here needs both fields, or GetField returns null and SetValue throws.
		typeof (T).GetField ("duration").SetValue (script, 1f);
		typeof (T).GetField ("exploPrefab").SetValue (script, explo);
		Engine.Frame ();
		Engine.Frame ();
	}

	[Fact]
	public void EachItemGivesItsEffectForItsDurationAndTheCarShowsIt ()
	{
		var player = Make ("Player", typeof (Rigidbody), typeof (BoxCollider));
		player.tag = "Player";
		var body = Make ("body", typeof (MeshRenderer));
		body.transform.parent = player.transform;
		body.renderer.material = Colored (Color.red);
		var glow = player.AddComponent<highlight> ();
		glow.godmodeMat = Colored (Color.green);
		glow.poisonedMat = Colored (Color.yellow);
		glow.bullettimeMat = Colored (Color.blue);
		var enemy = Make ("enemy", typeof (BoxCollider), typeof (bumpable));
		enemy.tag = "Enemy";
		// The enemy is 1.5 units away, close enough for the godmode sparks to bump it.
		enemy.transform.position = new Vector3 (1.5f, 0, 0);

		Pick<itemGodmode> (player, Engine.Prefab (Make ("sparks", typeof (godmodeForce))));
		Assert.True (Score.godmode);
		Assert.Equal (Color.green, body.renderer.material.color);
		Assert.True (enemy.GetComponent<bumpable> ().bumps > 0);
		// 1.1 s is past the 1 s duration, so godmode is off and the body has its red material
		// back.
		Run (1.1f);
		Assert.False (Score.godmode);
		Assert.Equal (Color.red, body.renderer.material.color);

		Pick<itemBulletTime> (player);
		// Bullet time slows time to 0.1 and returns it to 1 once it ends.
		Assert.Equal (0.1f, Time.timeScale);
		Assert.Equal (Color.blue, body.renderer.material.color);
		Run (1.1f);
		Assert.Equal (1f, Time.timeScale);

		Pick<itemPoison> (player);
		Assert.True (Score.poisoned);
		Assert.Equal (Color.yellow, body.renderer.material.color);
		Run (1.1f);
		Assert.False (Score.poisoned);
		Assert.Equal (Color.red, body.renderer.material.color);
	}

	[Fact]
	public void ASecondItemPickedDuringTheFirstLastsItsWholeDuration ()
	{
		var player = Make ("Player", typeof (Rigidbody), typeof (BoxCollider));
		player.tag = "Player";
		foreach (var (pick, on) in new (System.Action, System.Func<bool>)[] {
			(() => Pick<itemGodmode> (player), () => Score.godmode),
			(() => Pick<itemPoison> (player), () => Score.poisoned),
			(() => Pick<itemBulletTime> (player), () => Score.bullettime) }) {
			pick ();
			// Timeline: picks at 0 s and 0.5 s. At 1.1 s the first effect would have ended, yet
			// the flag is still on. At 1.6 s it is off, because the second pick ran from 0.5 s to
			// 1.5 s.
			Run (0.5f);
			pick ();
			Run (0.6f);
			Assert.True (on ());
			Run (0.5f);
			Assert.False (on ());
		}
	}
}
