/*
 * Tests the enemy car scripts and the tank against a box tagged Player, one behaviour per test.
 * The behaviours are chase, crash and scoring for the navmesh police cars, pooled wrecks and
 * respawn, the two Valdaza cars, the simple car's steering, tank fire and the navigator's
 * break-up, and the still enemy's freeze. The helpers make tagged boxes, cars with a collider,
 * rigidbody, renderer and NavMeshAgent, registered prefabs and particle children. Most checks read
 * Enemy.count and Score.score, which GameTest resets to their starting values before each test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Police and tank AI.</summary>
public class EnemyAiTests : GameTest
{
	/// <summary>
	/// The box is tagged Player unless another tag is passed, so a wall or target that isn't the
	/// player must pass its own tag.
	/// </summary>
	static GameObject Box (string name, float x, float z, string tag = "Player")
	{
		var go = Make (name, typeof (BoxCollider));
		go.transform.position = new Vector3 (x, 0, z);
		go.tag = tag;
		return go;
	}

	static GameObject Prefab (string name, params Type[] types) { return Engine.Prefab (Make (name, types)); }

	/// <summary>
	/// The fixed four components are added first, so they already exist when each extra AI
	/// component is added.
	/// </summary>
	static GameObject Car (string name, float x, params Type[] types)
	{
		var go = Make (name, typeof (BoxCollider), typeof (Rigidbody), typeof (MeshRenderer), typeof (NavMeshAgent));
		go.transform.position = new Vector3 (x, 0, 0);
		foreach (var t in types) go.AddComponent (t);
		return go;
	}

	static ParticleSystem Child (GameObject car, string name)
	{
		var go = Make (name, typeof (ParticleSystem));
		go.transform.parent = car.transform;
		go.transform.localPosition = Vector3.zero;
		return go.GetComponent<ParticleSystem> ();
	}

	/// <summary>
	/// Advances one frame at a time until done holds or 300 frames pass, then evaluates done once
	/// more so the caller can assert the result.
	/// </summary>
	static bool RunUntil (Func<bool> done)
	{
		for (int i = 0; i < 300 && !done (); i++) Engine.Frame ();
		return done ();
	}

	[Fact]
	public void PoliceCarChasesThePlayerLeansIntoTheTurnAndCrashesOutOfTheCount ()
	{
		Box ("Player", 10, 10);
		var car = Car ("police", 0, typeof (carAInavmesh));
		var ai = Get<carAInavmesh> (car);
		ai.exploPrefab = Prefab ("explo");
		ai.crashedCar = Prefab ("wreck");
		ai.tilttaus = Make ("body", typeof (tiltAI)).GetComponent<tiltAI> ();
		ai.tilttaus.transform.parent = car.transform;
		// After 0.3 s the car counts as one enemy and its tiltAI child leans between 1 and 30
		// degrees. After 1.2 s more it has crashed into the player box, leaving a count of 0, a
		// score of 1, an OfficerDown pref of 1, an explosion clone and a wreck between x 9 and 10.
		Run (0.3f);
		Assert.Equal (1, Enemy.count);
		Assert.InRange (ai.tilttaus.transform.localEulerAngles.z, 1, 30);
		Run (1.2f);
		Assert.False (car.activeSelf);
		Assert.Equal (0, Enemy.count);
		Assert.Equal (1, Score.score);
		Assert.Equal (1, PlayerPrefs.GetInt ("OfficerDown"));
		Assert.NotNull (GameObject.Find ("explo(Clone)"));
		Assert.InRange (GameObject.Find ("wreck(Clone)").transform.position.x, 9, 10);
	}

	[Fact]
	public void PooledPoliceCarLeavesAWreckAndRespawnsOrParks ()
	{
		Box ("Player", 0, 20);
		var pool = Make ("pool").AddComponent<hylyt> ();
		pool.hylky = Prefab ("wreck", typeof (Rigidbody), typeof (BoxCollider)).transform;
		var car = Car ("police", 0, typeof (carAInavmeshPool));
		Get<carAInavmeshPool> (car).hylyt = pool;
		// The first crash scores 1 and puts pool wreck 0 near the player at z 20. With respawn on,
		// the car is back at the origin. With respawn off, the second crash parks the car at x
		// 2999 with its renderer off.
		Assert.True (RunUntil (() => Score.score == 1));
		Assert.Equal (0, Enemy.count);
		Assert.InRange (pool.ny[0].position.z, 18, 20);
		Assert.Equal (Vector3.zero, car.transform.position);
		Get<carAInavmeshPool> (car).respawn = false;
		Assert.True (RunUntil (() => Score.score == 2));
		Assert.Equal (2999, car.transform.position.x);
		Assert.False (car.renderer.enabled);
		Assert.InRange (pool.ny[1].position.z, 17, 20);
	}

	[Fact]
	public void ValdazaCarsSteerTowardThePlayerAndWreckOrRespawn ()
	{
		var player = Box ("Player", 20, 20);
		var car = Car ("valdaza", 0, typeof (carAiByValdaza));
		var ai = Get<carAiByValdaza> (car);
		ai.skidRight = Child (car, "skid");
		ai.skidLeft = Child (car, "skid");
		ai.exploPrefab = Prefab ("explo");
		var car2 = Car ("valdaza2", -30, typeof (carAi2ByValdaza));
		var ai2 = Get<carAi2ByValdaza> (car2);
		ai2.skidRight = ai2.skidLeft = Child (car2, "skid");
		ai2.navMeshComponent = car2.GetComponent<NavMeshAgent> ();
		ai2.crashedCar = Prefab ("wreck");
		// After 5 s the first car must be within 20 of the player and the second within 50.
		Run (5);
		Assert.InRange (Vector3.Distance (car.transform.position, player.transform.position), 0, 20);
		Assert.InRange (Vector3.Distance (car2.transform.position, player.transform.position), 0, 50);
		// Moving the player onto each car makes it crash. The first car loses its rigidbody and
		// its skid particles are unparented. The second returns to its start at x -30 and leaves a
		// wreck.
		player.transform.position = car.transform.position;
		Engine.Frame ();
		Assert.Null (ai.skidRight.transform.parent);
		Assert.Null (car.rigidbody);
		Assert.NotNull (GameObject.Find ("explo(Clone)"));
		player.transform.position = car2.transform.position;
		Engine.Frame ();
		Assert.Equal (new Vector3 (-30, 0, 0), car2.transform.position);
		Assert.NotNull (GameObject.Find ("wreck(Clone)"));
		// After both crashes the count is 1 and the score 1. After 2.5 s the second car's agent is
		// enabled again and its rigidbody is not kinematic.
		Assert.Equal (1, Enemy.count);
		Assert.Equal (1, Score.score);
		Run (2.5f);
		Assert.True (ai2.navMeshComponent.enabled);
		Assert.False (car2.rigidbody.isKinematic);
	}

	[Fact]
	public void ValdazaCarsAimAtThePlayerInBulletTimeAndPlanFromWhereTheyDrive ()
	{
		var player = Box ("Player", 20, 0);
		var car = Car ("valdaza", 0, typeof (carAiByValdaza));
		var ai = Get<carAiByValdaza> (car);
		ai.skidRight = ai.skidLeft = Child (car, "skid");
		// In bullet time, with the player at x 20 on the car's right, goRight must be set within
		// 0.1 s. The car is then destroyed and normal time restored before the second part.
		Score.BulletTime (1);
		Run (0.1f);
		Assert.True (ai.goRight);
		UnityEngine.Object.Destroy (car);
		Score.ReturnNormal ();
		// Off to the side, the agent's own point would reach the player long before the car.
		player.transform.position = new Vector3 (0, 0, 10);
		// Car2 starts at x -10 and must reach the player and score at least once within 8 s.
		var car2 = Car ("valdaza2", -10, typeof (carAi2ByValdaza));
		var ai2 = Get<carAi2ByValdaza> (car2);
		ai2.skidRight = ai2.skidLeft = Child (car2, "skid");
		ai2.navMeshComponent = Get<NavMeshAgent> (car2);
		Run (8);
		Assert.True (Score.score > 0);
	}

	// A simple car at x, its steering wheel and direction marker as a scene holds them, chasing the player.
	static carAISimple SimpleCar (float x, Transform player)
	{
		// The wheel is a child of the car and the marker a child of the wheel, one unit ahead, so
		// the marker moves with the car as it turns.
		var car = Make ("simple", typeof (BoxCollider), typeof (Rigidbody), typeof (carAISimple));
		car.transform.position = new Vector3 (x, 0, 0);
		var s = Get<carAISimple> (car);
		s.ratti = Child (car, "wheel").gameObject;
		s.suuntima = Child (s.ratti, "marker").transform;
		s.suuntima.localPosition = Vector3.forward;
		s.player = player;
		return s;
	}

	// The ground under the simple cars at x, of that size, with the tuning prefs they read.
	static void SimpleCarGround (float x, Vector3 size)
	{
		PlayerPrefs.SetFloat ("Friction", 1);
		PlayerPrefs.SetFloat ("Sensitivity", 3);
		var ground = Box ("Ground", x, 0, "Ground");
		// Both callers pass a height of 1, so lowering the box by one unit puts its top face at y
		// -0.5.
		ground.transform.position += Vector3.down;
		ground.transform.localScale = size;
	}

	[Fact]
	public void SimpleCarTurnsTowardThePlayersSide ()
	{
		SimpleCarGround (0, new Vector3 (100, 1, 100));
		var left = SimpleCar (-20, Box ("left", -25, 5).transform);
		var right = SimpleCar (20, Box ("right", 25, 5).transform);
		// The cars start at x -20 and 20, each with a target five units further out and 5 ahead.
		// Both must turn outward, and by symmetry their forward x values must be equal and
		// opposite to three decimals.
		Run (0.3f);
		float l = left.transform.forward.x, r = right.transform.forward.x;
		Assert.True (l < -0.05f && r > 0.05f, l + " " + r);
		Assert.Equal (-l, r, 3);
	}

	[Fact]
	public void TankFiresOncePerFireRateInReachNavigatorBreaksIntoPiecesSimpleCarWrecks ()
	{
		// The strip under the simple car at x 40 is only 4 wide and 40 long, and its target is an
		// untagged wall 10 ahead.
		SimpleCarGround (40, new Vector3 (4, 1, 40));
		var s = SimpleCar (40, Box ("wall", 40, 10, "Untagged").transform);
		var simple = s.gameObject;
		s.exploPrefab = Prefab ("explo");
		var player = Box ("Player", 0, 5);
		var tank = Car ("tank", 0, typeof (tankAInavmesh));
		var t = Get<tankAInavmesh> (tank);
		t.tykki = t.gunEnd = tank.transform;
		t.ammus = Prefab ("shell", typeof (BoxCollider));
		var nav = Car ("navigator", -20, typeof (navigatorAI));
		Get<navigatorAI> (nav).exploPrefab = Prefab ("explo");
		Child (nav, "door").transform.localPosition = Vector3.forward;
		Child (nav, "hood").transform.localPosition = Vector3.back;
		var still = Make ("still", typeof (NavMeshAgent), typeof (destination), typeof (disableNavmesh));
		// Counts shell clones among all engine objects. Five to seven shells in the first second
		// checks the tank's fire rate.
		Func<int> shells = () => Engine.Objects.Count (o => o.name == "shell(Clone)");
		Run (1);
		Assert.InRange (shells (), 5, 7);
		// While the player is in reach the tank stays at the origin. The still agent has a desired
		// speed of 3.5 but its transform stays put.
		Assert.Equal (Vector3.zero, tank.transform.position);
		Assert.InRange (simple.transform.position.z, 0.5f, 5);
		Assert.Equal (3.5f, Get<NavMeshAgent> (still).desiredVelocity.magnitude, 3);
		Assert.Equal (Vector3.zero, still.transform.position);
		// Moving the player to z 30 puts it out of reach: no new shell appears in 2 s, and the
		// tank drives to between z 5 and 15.
		player.transform.position = new Vector3 (0, 0, 30);
		int fired = shells ();
		Run (2);
		Assert.Equal (fired, shells ());
		Assert.InRange (tank.transform.position.z, 5, 15);
		// The navigator's crash scores 1 and unparents its door and hood. The ?? chain passes only
		// if both parents are null. After 6.1 s the pieces, the navigator, the simple car's
		// rigidbody and its wheel are all gone.
		Assert.True (RunUntil (() => Score.score == 1));
		Assert.Equal (1, Enemy.count);
		Assert.Null (GameObject.Find ("door").transform.parent ?? GameObject.Find ("hood").transform.parent);
		Run (6.1f);
		Assert.Null (GameObject.Find ("door") ?? GameObject.Find ("hood") ?? GameObject.Find ("navigator"));
		Assert.Null (simple.rigidbody);
		Assert.Null (GameObject.Find ("wheel"));
	}

	[Fact]
	public void AStillEnemyFreezesAfterItsGraceTimeAndABumpFreesIt ()
	{
		// An enemy that keeps moving for 2 s stays dynamic. One frame at rest after that makes it
		// kinematic, and a Bump message frees it at once.
		var enemy = Make ("enemy", typeof (Rigidbody), typeof (enemyStateCheck));
		enemy.rigidbody.velocity = new Vector3 (0, 0, 10);
		Run (2);
		Assert.False (enemy.rigidbody.isKinematic);
		enemy.rigidbody.velocity = Vector3.zero;
		Engine.Frame ();
		Assert.True (enemy.rigidbody.isKinematic);
		enemy.SendMessage ("Bump");
		Assert.False (enemy.rigidbody.isKinematic);
	}
}
