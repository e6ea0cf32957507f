/*
 * Drives three car controllers side by side. They must stay at their start until a box tagged
 * Ground on layer 8 exists, then move forward, then turn under right input. Car makes each one a
 * Player object with a rigidbody and box collider, and sets any noSkidmarks field through
 * reflection. Later steps depend on the getButtons flag, the Horizontal axis and Score.poisoned
 * set earlier, so the steps must run in this order.
 */
using UnityEngine;
using Xunit;

/// <summary>Driving.</summary>
public class DrivingTests : GameTest
{
	/// <summary>
	/// The ?. skips SetValue when T has no public noSkidmarks field, so controllers without that
	/// field are accepted unchanged.
	/// </summary>
	static T Car<T> (float x) where T : MonoBehaviour
	{
		var car = Make ("Player", typeof (Rigidbody), typeof (BoxCollider));
		car.transform.position = new Vector3 (x, 0.5f, 0);
		var ctrl = car.AddComponent<T> ();
		typeof (T).GetField ("noSkidmarks")?.SetValue (ctrl, true);
		return ctrl;
	}

	[Fact]
	public void CarsStandUntilGroundedThenDriveAndSteerUnderInput ()
	{
		Make ("_code", typeof (HS2));
		var ctrl = Car<carCtrl3> (0);
		var car = ctrl.transform;
		var car2 = Car<carCtrl2> (-20).transform;
		var simple = Car<carSimple> (20);
		simple.ratti = Make ("ratti");
		simple.suuntima = Make ("suuntima").transform;
		simple.suuntima.position = new Vector3 (20, 0, 30);
		// With no ground yet, half a second must leave carCtrl3 exactly at (0, 0.5, 0).
		Run (0.5f);
		Assert.Equal (new Vector3 (0, 0.5f, 0), car.position);
		var ground = Make ("Ground", typeof (BoxCollider));
		ground.layer = 8;
		ground.tag = "Ground";
		ground.transform.position = new Vector3 (0, -0.5f, 0);
		ground.transform.localScale = new Vector3 (200, 1, 200);
		Run (2);
		Assert.True (car.position.z > 1 && car2.position.z > 0.1f && simple.transform.position.z > 1);
		// carCtrl3 has had no steering input yet, so its x must still be 0 to three decimals.
		Assert.Equal (0, car.position.x, 3);

		var debug = Make ("debug", typeof (carDebug)).transform;
		var body = Make ("body", typeof (tilt)).transform;
		var wheels = Car<simpleWheels> (40);
		foreach (var f in new[] { "wheelFL", "wheelFR", "wheelBL", "wheelBR" })
			typeof (simpleWheels).GetField (f).SetValue (wheels, Make (f, typeof (WheelCollider)).GetComponent<WheelCollider> ());
		// Right input is set both on getButtons and on the Horizontal axis. The checks cover
		// carCtrl3, carDebug, the tilt body and the simpleWheels colliders.
		getButtons.right = true;
		Engine.SetAxis ("Horizontal", 1);
		Run (0.5f);
		Assert.True (car.eulerAngles.y > 10 && car.eulerAngles.y < 180 && car.position.x > 0 && ctrl.friction < 0.999f);
		Assert.True (debug.eulerAngles.y > 10 && debug.eulerAngles.y < 180 && debug.position.z > 0.5f);
		Assert.InRange (body.localEulerAngles.z, 5, 30);
		Assert.Equal (10f, wheels.wheelFL.steerAngle);
		Assert.Equal (50f, wheels.wheelBR.motorTorque);
		// At a forward speed of 50, the front steer angle drops from 10 to 1.
		wheels.rigidbody.velocity = new Vector3 (0, 0, 50);
		Engine.Frame ();
		Assert.Equal (1f, wheels.wheelFR.steerAngle);

		getButtons.right = false;
		Engine.SetAxis ("Horizontal", 0);
		Run (1);
		// With Score.poisoned set, the same right input must turn carCtrl3 the other way. The yaw
		// change is wrapped into -180..180: a change of -20 gives (520 % 360) - 180 = -20. The
		// wrapped value must lie between -180 and -5.
		Score.poisoned = true;
		getButtons.right = true;
		float yaw = car.eulerAngles.y;
		Run (0.3f);
		Assert.InRange ((car.eulerAngles.y - yaw + 540) % 360 - 180, -180, -5);

		// The c key turns cheat mode on, making the car kinematic at height 2. After one frame
		// with no key, a second c makes it dynamic again.
		Engine.PressKey ("c");
		Engine.Frame ();
		Assert.True (ctrl.cheatEnabled && car.rigidbody.isKinematic);
		Assert.Equal (2f, car.position.y);
		Engine.Frame ();
		Engine.PressKey ("c");
		Engine.Frame ();
		Assert.False (car.rigidbody.isKinematic);
	}
}
