// Stand-in for Unity's physics and navigation, plain but real: colliders are axis-aligned boxes
// (the transform's position and scale, a BoxCollider's center and size), rays find the nearest
// box, bodies move by their velocity with no gravity and no collision response, and two colliders
// that start to overlap (one with a Rigidbody) both get OnCollisionEnter. A NavMeshAgent goes
// along a straight way at its speed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		internal virtual bool Solid { get { return true; } }

		/// <summary>The world box that holds the collider's box as its transform turns it.</summary>
		public Bounds bounds
		{
			get {
				Vector3 half = Vector3.Scale (LocalSize, transform.lossyScale) / 2;
				Quaternion r = transform.rotation;
				Vector3 ax = r * new Vector3 (half.x, 0, 0), ay = r * new Vector3 (0, half.y, 0), az = r * new Vector3 (0, 0, half.z);
				var ext = new Vector3 (Math.Abs (ax.x) + Math.Abs (ay.x) + Math.Abs (az.x), Math.Abs (ax.y) + Math.Abs (ay.y) + Math.Abs (az.y), Math.Abs (ax.z) + Math.Abs (ay.z) + Math.Abs (az.z));
				return new Bounds (transform.TransformPoint (LocalCenter), ext * 2);
			}
		}

		public Rigidbody attachedRigidbody
		{
			get {
				for (Transform t = transform; t != null; t = t.parent) { var rb = t.gameObject.rigidbody; if (rb) return rb; }
				return null;
			}
		}

		internal bool Active { get { return !destroyed && enabled && Solid && gameObject.activeInHierarchy && !gameObject.isPrefab; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	/// <summary>A wheel's suspension point: it takes motor torque and steering, and hits nothing here.</summary>
	public class WheelCollider : Collider
	{
		public float motorTorque, steerAngle, brakeTorque;
		internal override bool Solid { get { return false; } }
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity, angularVelocity, centerOfMass;
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;

		public void AddForce (Vector3 force) { AddForce (force, ForceMode.Force); }
		public void AddForce (float x, float y, float z) { AddForce (new Vector3 (x, y, z)); }
		public void AddForce (Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode) {
			case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
			case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			default: velocity += force; break;
			}
		}
		public void AddTorque (Vector3 torque) { if (!isKinematic) angularVelocity += torque / mass * Time.fixedDeltaTime; }
		public void AddTorque (float x, float y, float z) { AddTorque (new Vector3 (x, y, z)); }

		/// <summary>A push away from position that falls off linearly to nothing at radius.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			AddExplosionForce (explosionForce, explosionPosition, explosionRadius, 0, ForceMode.Force);
		}
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			AddExplosionForce (explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force);
		}
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			Vector3 d = transform.position - (explosionPosition - new Vector3 (0, upwardsModifier, 0));
			float dist = Vector3.Distance (transform.position, explosionPosition);
			if (explosionRadius > 0 && dist > explosionRadius) return;
			float falloff = explosionRadius > 0 ? 1 - dist / explosionRadius : 1;
			AddForce ((d.sqrMagnitude > 0 ? d.normalized : Vector3.up) * explosionForce * falloff, mode);
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static Dictionary<Collider, Vector3> lastPositions = new Dictionary<Collider, Vector3> ();

		internal static void Reset () { ignored.Clear (); touching.Clear (); lastPositions.Clear (); }

		static List<Collider> Colliders ()
		{
			var list = new List<Collider> ();
			foreach (var go in Engine.Live ()) foreach (var c in go.components) if (c is Collider col && col.Active) list.Add (col);
			return list;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast (ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast (ray.origin, ray.direction, out hitInfo, maxDistance); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast (origin, direction, out hitInfo, Mathf.Infinity); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) { return Raycast (origin, direction, out _, maxDistance); }

		/// <summary>The nearest enabled collider along the ray within maxDistance; one that holds the origin is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			// Unity's default raycast skips colliders on the Ignore Raycast layer; this stub never
			// looks at layer, so those colliders are hit too.
			foreach (var c in Colliders ()) {
				Bounds b = c.bounds;
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					if (Math.Abs (dir[i]) < 1e-9f) {
						if (origin[i] < b.min[i] || origin[i] > b.max[i]) { tmin = float.PositiveInfinity; tmax = float.NegativeInfinity; break; }
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / dir[i], t2 = (b.max[i] - origin[i]) / dir[i];
					tmin = Math.Max (tmin, Math.Min (t1, t2));
					tmax = Math.Min (tmax, Math.Max (t1, t2));
				}
				if (tmin > tmax || tmin < 0 || tmin > best) continue;
				best = tmin;
				hitInfo = new RaycastHit { collider = c, distance = tmin, point = origin + dir * tmin };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Colliders ().Where (c => {
				Bounds b = c.bounds;
				Vector3 p = new Vector3 (Mathf.Clamp (position.x, b.min.x, b.max.x), Mathf.Clamp (position.y, b.min.y, b.max.y), Mathf.Clamp (position.z, b.min.z, b.max.z));
				return (p - position).sqrMagnitude <= radius * radius;
			}).ToArray ();
		}

		public static void IgnoreCollision (Collider collider1, Collider collider2) { IgnoreCollision (collider1, collider2, true); }
		public static void IgnoreCollision (Collider collider1, Collider collider2, bool ignore)
		{
			if (ignore) { ignored.Add ((collider1, collider2)); ignored.Add ((collider2, collider1)); }
			else { ignored.Remove ((collider1, collider2)); ignored.Remove ((collider2, collider1)); }
		}

		static bool Overlap (Bounds a, Bounds b)
		{
			for (int i = 0; i < 3; i++) if (a.max[i] <= b.min[i] || b.max[i] <= a.min[i]) return false;
			return true;
		}

		/// <summary>Moves the bodies, then tells both colliders of each pair that started to overlap.</summary>
		internal static void Step ()
		{
			float dt = Time.deltaTime;
			foreach (var go in Engine.Live ()) {
				var rb = go.rigidbody;
				if (rb == null || rb.isKinematic || !go.activeInHierarchy) continue;
				// Rigidbody constraints are never read here, so frozen axes still move and turn,
				// unlike Unity, which holds the flagged position and rotation axes fixed.
				go.transform.position += rb.velocity * dt;
				if (rb.angularVelocity != Vector3.zero)
					go.transform.rotation = Quaternion.AngleAxis (rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg, rb.angularVelocity) * go.transform.rotation;
			}
			var cols = Colliders ();
			var velocities = new Dictionary<Collider, Vector3> ();
			var positions = new Dictionary<Collider, Vector3> ();
			foreach (var c in cols) {
				positions[c] = c.transform.position;
				velocities[c] = dt > 0 && lastPositions.TryGetValue (c, out var p) ? (c.transform.position - p) / dt : Vector3.zero;
			}
			lastPositions = positions;
			var now = new HashSet<(Collider, Collider)> ();
			var events = new List<(Collider, Collider)> ();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					// A pair with a trigger is skipped and gets no message at all here, while
					// Unity sends OnTriggerEnter for such pairs.
					if (a.isTrigger || b.isTrigger || ignored.Contains ((a, b))) continue;
					Rigidbody ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
					if ((ra == null && rbb == null) || (ra != null && ra == rbb)) continue;
					if (!Overlap (a.bounds, b.bounds)) continue;
					now.Add ((a, b));
					if (!touching.Contains ((a, b))) events.Add ((a, b));
				}
			touching = now;
			// Only the first frame of contact is reported; pairs that keep touching or separate
			// get nothing here, unlike Unity, which also sends OnCollisionStay and
			// OnCollisionExit.
			foreach (var (a, b) in events) {
				Send (a, b, velocities[a] - velocities[b]);
				Send (b, a, velocities[b] - velocities[a]);
			}
		}

		static void Send (Collider self, Collider other, Vector3 relative)
		{
			if (self.destroyed) return;
			var collision = new Collision { gameObject = other.gameObject, collider = other, relativeVelocity = relative };
			var targets = new List<GameObject> { self.gameObject };
			var rb = self.attachedRigidbody;
			if (rb && rb.gameObject != self.gameObject) targets.Add (rb.gameObject);
			foreach (var go in targets) go.SendMessage ("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, acceleration = 8, angularSpeed = 120, stoppingDistance;
		public bool updatePosition = true, updateRotation = true;
		public int avoidancePriority = 50;
		Vector3? target, simulated;
		public Vector3 velocity { get; private set; }
		public Vector3 desiredVelocity { get; private set; }

		public Vector3 destination
		{
			get { return target ?? transform.position; }
			set { target = value; }
		}
		/// <summary>
		/// This stub always returns true and keeps any point, unlike Unity, which returns false
		/// when no path to the destination can be found.
		/// </summary>
		public bool SetDestination (Vector3 target) { destination = target; return true; }
		public bool hasPath { get { return target.HasValue; } }
		/// <summary>The agent's own position: while updatePosition is off it moves on without the transform.</summary>
		public Vector3 nextPosition { get { return simulated ?? transform.position; } set { simulated = value; } }
		public void ResetPath () { target = null; velocity = desiredVelocity = Vector3.zero; }

		/// <summary>The way left along the ground, 0 without a path.</summary>
		public float remainingDistance { get { return target.HasValue ? Flat (target.Value - nextPosition).magnitude : 0; } }

		static Vector3 Flat (Vector3 v) { return new Vector3 (v.x, 0, v.z); }

		internal static void StepAll ()
		{
			foreach (var go in Engine.Live ())
				foreach (var agent in go.components.OfType<NavMeshAgent> ().ToList ())
					if (agent.enabled && go.activeInHierarchy) agent.Step ();
		}

		void Step ()
		{
			float dt = Time.deltaTime;
			if (!target.HasValue) { velocity = desiredVelocity = Vector3.zero; return; }
			if (updatePosition) simulated = null;
			Vector3 from = nextPosition, way = Flat (target.Value - from);
			float dist = way.magnitude;
			Vector3 dir = dist > 1e-5f ? way / dist : Vector3.zero;
			desiredVelocity = dist > stoppingDistance ? dir * speed : Vector3.zero;
			// The agent moves at full speed from the first frame and acceleration is never read,
			// while Unity's agent speeds up by acceleration toward speed; avoidancePriority is
			// ignored as well.
			float step = Math.Min (speed * dt, Math.Max (0, dist - stoppingDistance));
			velocity = dt > 0 ? dir * step / dt : Vector3.zero;
			if (updatePosition) transform.position += dir * step; else simulated = from + dir * step;
			if (updateRotation && dir != Vector3.zero && step > 0) transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.LookRotation (dir), angularSpeed * dt);
		}
	}
}
