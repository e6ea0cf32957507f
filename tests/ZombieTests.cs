/*
 * Builds zombies with navigation, animation and kill components, then runs one scenario: a zombie
 * rises and walks to the player, the player's hit kills it and scores, and an enemy's hit kills a
 * second zombie without scoring.
 */
using UnityEngine;
using Xunit;

/// <summary>Zombies.</summary>
public class ZombieTests : GameTest
{
	static GameObject Zombie (float x)
	{
		var z = Make ("zombie", typeof (BoxCollider), typeof (Animation), typeof (NavMeshAgent), typeof (destination), typeof (zombieAnim), typeof (zombieKill));
		z.transform.position = new Vector3 (x, 0, 0);
		// With the player at z = 10, stopping 2 units short leaves the zombie near z = 8.
		z.GetComponent<NavMeshAgent> ().stoppingDistance = 2;
		var kill = z.GetComponent<zombieKill> ();
		kill.value = 5;
		kill.bloodStain = Engine.Prefab (new GameObject ("blood"));
		kill.bloodStain2 = Engine.Prefab (new GameObject ("blood2"));
		global::Zombie.Calculate (1);
		return z;
	}

	[Fact]
	public void AZombieRisesWalksToThePlayerAndOnlyThePlayersHitScores ()
	{
		var player = Make ("Player", typeof (BoxCollider), typeof (Rigidbody));
		player.tag = "Player";
		player.transform.position = new Vector3 (0, 0, 10);
		var zombie = Zombie (0);
		Run (1);
		Assert.True (zombie.animation.IsPlaying ("les_resurrection"));
		Assert.True (zombie.animation.IsPlaying ("les_walk"));
		Run (5);
		Assert.True (zombie.animation.IsPlaying ("les_idle"));
		Assert.InRange (zombie.transform.position.z, 7.9f, 8.1f);
		player.rigidbody.velocity = new Vector3 (0, 0, -10);
		Run (0.2f);
		// A destroyed Unity object compares as false, so this checks the zombie was removed.
		Assert.False (zombie);
		Assert.Equal (5, Score.zombiescore);
		Assert.Equal (5f, Score.time);
		Assert.Equal (5, PlayerPrefs.GetInt ("ZombieKillCount"));
		Assert.Equal (0.01f, GameObject.Find ("blood(Clone)").transform.position.y);
		Assert.Equal (0, global::Zombie.count);
		Zombie (20);
		var enemy = Make ("police", typeof (BoxCollider), typeof (Rigidbody));
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3 (20, 0, -3);
		enemy.rigidbody.velocity = new Vector3 (0, 0, 10);
		Run (0.5f);
		Assert.NotNull (GameObject.Find ("blood2(Clone)"));
		// The enemy kill spawns the second stain but leaves the score at the player's earlier 5.
		Assert.Equal (5, Score.zombiescore);
		Assert.Equal (0, global::Zombie.count);
		Assert.Empty (Engine.Exceptions);
	}
}
