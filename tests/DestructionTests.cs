/*
 * Builds a small scene of breakable props, a pooled wreck spawner and timed destroyers, then
 * drives them through one long test in which each stage relies on the score and objects left by
 * the stage before. At places each prop on the x axis, and Touch moves the player or an enemy onto
 * a prop and advances one frame so the contact is handled. The score is checked in order: 1 after
 * the pole, 3 after the house, and -1 after the 1.1 s run near the end.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Destruction.</summary>
public class DestructionTests : GameTest
{
	/// <summary>
	/// Places the new object on the x axis, with y and z at zero, so props stand apart along one
	/// line.
	/// </summary>
	static GameObject At (string name, float x, params Type[] types)
	{
		var go = Make (name, types);
		go.transform.position = new Vector3 (x, 0, 0);
		return go;
	}

	/// <summary>
	/// Copies the thing's position onto the mover rather than parenting it, so the mover stays
	/// there until it is moved again. The frame lets the engine see the contact.
	/// </summary>
	static void Touch (GameObject mover, GameObject thing)
	{
		mover.transform.position = thing.transform.position;
		Engine.Frame ();
	}

	[Fact]
	public void ThingsTakeHitsExplodePushAndScore ()
	{
		var player = At ("Player", 0, typeof (Rigidbody), typeof (BoxCollider));
		player.tag = "Player";
		var pole = At ("pole", 2, typeof (BoxCollider), typeof (kaatuvainen), typeof (explode), typeof (scoreAdd));
		Get<kaatuvainen> (pole).hitpoints = 1;
		Get<explode> (pole).hp = 2;
		Get<explode> (pole).exploPrefab = Engine.Prefab (Make ("blast", typeof (explosion)));
		var house = At ("house", 20, typeof (BoxCollider), typeof (explodeBuilding));
		Get<explodeBuilding> (house).value = 2;
		var shop = At ("shop", 30, typeof (BoxCollider), typeof (explodeBuilding));
		var parked = At ("parked", 40, typeof (BoxCollider), typeof (carExploder));
		Engine.Frame ();

		// One touch tags the pole Explodable without breaking it. The player is moved back to the
		// origin before the Splode messages.
		Touch (player, pole);
		Assert.Equal ("Explodable", pole.tag);
		player.transform.position = Vector3.zero;
		// The pole's explode component has hp 2, so the first Splode leaves it active and the
		// second deactivates it and adds 1 to the score.
		pole.SendMessage ("Splode");
		Assert.True (pole.activeSelf);
		pole.SendMessage ("Splode");
		Assert.False (pole.activeSelf);
		Assert.Equal (1, Score.score);
		// After one frame the blast pushes the player, at x 0, in negative x, away from the pole
		// at x 2.
		Engine.Frame ();
		Assert.True (player.rigidbody.velocity.x < 0);

		// Velocity is cleared so the blast push doesn't leak into later checks. The house's value
		// of 2 raises the score from 1 to 3.
		player.rigidbody.velocity = Vector3.zero;
		Touch (player, house);
		Assert.False (house);
		Assert.Equal (3, Score.score);
		// An Enemy-tagged object placed at the shop's own x leaves it standing for a frame, but an
		// enemy moved onto it through Touch destroys it.
		var enemy = At ("enemy", 30, typeof (Rigidbody), typeof (BoxCollider));
		enemy.tag = "Enemy";
		Engine.Frame ();
		Assert.True (shop);
		enemy.transform.position = Vector3.zero;
		Engine.Frame ();
		Touch (enemy, shop);
		Assert.False (shop);

		// Touching the parked car gives its rigidbody a mass of 500 and an upward velocity.
		Touch (player, parked);
		Assert.True (parked.rigidbody.mass == 500 && parked.rigidbody.velocity.y > 0);

		// Two pieces at x 59 and 61 are parented to the ruins at x 60. After one frame each must
		// move away from 60, so velocity x times its offset is positive, and each must be
		// spinning.
		var ruins = At ("ruins", 60, typeof (houseExploder));
		foreach (float x in new[] { -1f, 1f }) {
			var piece = At ("piece", 60 + x, typeof (Rigidbody));
			piece.transform.parent = ruins.transform;
		}
		Engine.Frame ();
		foreach (Transform piece in ruins.transform)
			Assert.True (piece.rigidbody.velocity.x * (piece.position.x - 60) > 0 && piece.rigidbody.angularVelocity != Vector3.zero);

		// The pool places its wrecks from paalupaikka, here its own transform at x 100. After one
		// frame wreck 5 must be at (105, 0, -15) and every wreck must be without gravity.
		var lanes = At ("pool", 100, typeof (pooleri)).GetComponent<pooleri> ();
		lanes.hylkyCount = 8;
		lanes.hylky = Engine.Prefab (Make ("hylky", typeof (Rigidbody), typeof (hylky))).transform;
		lanes.paalupaikka = lanes.transform;
		var timed = At ("timed", 80, typeof (destroyDelay));
		Get<destroyDelay> (timed).delay = 1;
		Get<destroyDelay> (timed).explosionPrefab = Engine.Prefab (Make ("smoke")).transform;
		var soon = Make ("soon", typeof (destroySoon));
		Make ("burn", typeof (scoreReset)).GetComponent<scoreReset> ().delay = 1;
		Engine.Frame ();
		Assert.Equal (new Vector3 (105, 0, -15), lanes.hylyt[5].position);
		Assert.All (lanes.hylyt, w => Assert.False (w.rigidbody.useGravity));
		// Uusi sends the first wreck flying with gravity on. With laskuri reset to 0, the n key
		// returns that wreck to rest without gravity and raises laskuri to 1.
		lanes.Uusi (Vector3.zero, Quaternion.identity, Vector3.forward, 100);
		Assert.True (lanes.hylyt[0].rigidbody.useGravity && lanes.hylyt[0].rigidbody.velocity != Vector3.zero);
		lanes.laskuri = 0;
		Engine.PressKey ("n");
		Engine.Frame ();
		Assert.False (lanes.hylyt[0].rigidbody.useGravity);
		Assert.Equal (Vector3.zero, lanes.hylyt[0].rigidbody.velocity);
		Assert.Equal (1, lanes.laskuri);
		// The destroyDelay has a delay of 1, so 1.1 s removes it and leaves a smoke clone. The
		// later 19 s run lets destroySoon remove its object.
		Run (1.1f);
		Assert.True (!timed && GameObject.Find ("smoke(Clone)"));
		Assert.Equal (-1, Score.score);
		Run (19);
		Assert.False (soon);
	}
}
