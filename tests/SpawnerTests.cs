/*
 * Checks the spawners with prefabs and two spawn points each. Each spawner makes clones at its
 * points every delay until its counter reaches its cap. The tank spawners share Enemy.count,
 * zombies use Zombie.count and civilians use Civilian.count. Civilians head for the end point with
 * their x. After game over, even with the counters reset, nothing new spawns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Spawners.</summary>
public class SpawnerTests : GameTest
{
	/// <summary>
	/// Two points at x 0 and x 10, both at the given z.
	/// </summary>
	static Transform[] Points (float z) { return new[] { new GameObject ("a").transform, new GameObject ("b").transform }.Select ((t, i) => { t.position = new Vector3 (i * 10, 0, z); return t; }).ToArray (); }

	/// <summary>
	/// Instantiated copies get "(Clone)" added to the prefab name, which is how they are told apart
	/// from the prefab.
	/// </summary>
	static GameObject[] Clones (string name) { return Engine.Objects.Where (o => o.name == name + "(Clone)").ToArray (); }

	[Fact]
	public void SpawnersMakeTheirPrefabsAtTheirPointsUntilTheCapAndStopAtGameOver ()
	{
		Make ("Player").tag = "Player";
		var tank = Make ("tank", typeof (Rigidbody), typeof (NavMeshAgent), typeof (tankAInavmesh));
		Get<tankAInavmesh> (tank).tykki = tank.transform;
		// With moveSpeed at 0 the tanks stay where they spawn, so their positions can be checked.
		Get<tankAInavmesh> (tank).moveSpeed = 0;
		Engine.Prefab (tank);
		var points = Points (-50);
		var s = Make ("spawner").AddComponent<spawner> ();
		s.vihu = tank; s.spawnPoints = points; s.delay = 1; s.maxEnemies = 2;
		var m = Make ("manager").AddComponent<spawnManager> ();
		m.vihu = tank; m.spawnPoints = points; m.delay = 1.5f; m.maxEnemies = 3;
		var z = Make ("zombies").AddComponent<spawnerZombie> ();
		z.vihu = Engine.Prefab (new GameObject ("zombie")); z.spawnPoints = points; z.delay = 1; z.maxZombies = 2;
		var c = Make ("civilians").AddComponent<spawnerCivilian> ();
		c.vihu = new[] { Engine.Prefab (Make ("civilian", typeof (NavMeshAgent), typeof (civilianAI))) };
		c.spawnPoints = points; c.endPoints = Points (50); c.delay = 1; c.maxCivilians = 2;
		Run (4);
		Assert.Equal (new[] { 0f, 10f }, Clones ("tank").Take (2).Select (t => t.transform.position.x));
		// The spawner's cap is 2 and the manager's is 3, but they share Enemy.count, so only 3
		// tanks exist in total.
		Assert.Equal (3, Clones ("tank").Length);
		Assert.Equal (3, Enemy.count);
		Assert.Equal (2, Clones ("zombie").Length);
		Assert.Equal (2, Zombie.count);
		Assert.Equal (2, Civilian.count);
		foreach (var civ in Clones ("civilian"))
			Assert.Equal (new Vector3 (civ.transform.position.x, 0, 50), civ.GetComponent<NavMeshAgent> ().destination);
		Score.gameOver = true;
		// Resetting the counters shows that game over alone stops the spawning, not the caps.
		Enemy.Reset (); Zombie.Reset (); Civilian.Reset ();
		Run (3);
		Assert.Equal (3 + 2 + 2, Clones ("tank").Length + Clones ("zombie").Length + Clones ("civilian").Length);
		Assert.Empty (Engine.Exceptions);
	}
}
