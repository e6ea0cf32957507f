/*
 * Builds a street scene by hand, with a civilian spawner, a car on a looping route, a car
 * shuttling between two targets and a lane checker. It then runs the scene for set spans of game
 * time, checks where each has got to and checks that no exception was raised.
 */
using UnityEngine;
using Xunit;

/// <summary>Civilians and routes.</summary>
public class CivilianTests : GameTest
{
	static Transform Point (float x, float z) { var t = new GameObject ("point").transform; t.position = new Vector3 (x, 0, z); return t; }

	static GameObject Car (float x, params System.Type[] types)
	{
		var car = Make ("car", typeof (NavMeshAgent));
		car.transform.position = new Vector3 (x, 0, 0);
		foreach (var t in types) car.AddComponent (t);
		return car;
	}

	[Fact]
	public void CiviliansDriveTheirRoutesAndLanes ()
	{
		var spawner = Make ("civilians").AddComponent<spawnerCivilian> ();
		spawner.vihu = new[] { Engine.Prefab (Make ("civilian", typeof (NavMeshAgent), typeof (civilianAI))) };
		spawner.spawnPoints = new[] { Point (0, 0) };
		spawner.endPoints = new[] { Point (0, 10) };
		spawner.delay = 1;
		spawner.maxCivilians = 1;
		var looping = Car (20, typeof (civilianAInavmesh), typeof (looper), typeof (route));
		var r = Get<route> (looping);
		r.looper = Get<looper> (looping);
		r.carAI = Get<civilianAInavmesh> (looping);
		r.navMeshComponent = r.looper.navMeshComponent = looping.GetComponent<NavMeshAgent> ();
		r.Route (Point (20, 0), Point (20, 10));
		var shuttle = Car (40, typeof (looper1));
		var l1 = Get<looper1> (shuttle);
		l1.navMeshComponent = shuttle.GetComponent<NavMeshAgent> ();
		l1.startTarget = Point (40, 0);
		l1.endTarget = Point (40, 20);
		var lanes = Make ("lanes").AddComponent<laneChecker> ();
		lanes.lanes = new[] { -2f, 0, 2 };
		Run (2);
		Assert.Equal (1, Civilian.count);
		Assert.InRange (GameObject.Find ("civilian(Clone)").transform.position.z, 3, 4);
		Assert.InRange (looping.transform.position.z, 6.5f, 7.5f);
		Assert.Equal (0, lanes.transform.position.x);
		// At 3 s the looping car is back at z 1 to 2 on its 0-to-10 route, so it has turned at the
		// far end, and the lane checker now sits at x -2.
		Run (1);
		Assert.InRange (looping.transform.position.z, 1, 2);
		Assert.Equal (-2, lanes.transform.position.x);
		Run (0.8f);
		Assert.Equal (0, Civilian.count);
		Assert.Null (GameObject.Find ("civilian(Clone)"));
		// At 6 s the shuttle's destination is its start point again, and it is 8.5 to 10 units
		// along.
		Run (2.2f);
		Assert.Equal (new Vector3 (40, 0, 0), l1.navMeshComponent.destination);
		Assert.InRange (shuttle.transform.position.z, 8.5f, 10);
		Assert.Empty (Engine.Exceptions);
	}
}
