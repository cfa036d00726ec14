// Stand-in for the Unity 4 engine: plain box physics (axis-aligned boxes, velocities, trigger and collision messages, raycasts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// An axis-aligned box: centre and size in the object's space, scaled by lossyScale (rotation ignored).
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.mParent)
				{
					Rigidbody rb = t.mGameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}

		internal bool Live { get { return enabled && !mDestroyed && mGameObject.activeInHierarchy; } }
	}

	public sealed class BoxCollider : Collider { }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;	// radians a second
		public bool useGravity = true;
		public bool isKinematic;

		// a force (mass 1) for one physics step, pushing away from the point and fading linearly to nothing
		// at the radius (0: no limit); the point is lowered by upwardsModifier for the direction
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 p = transform.position;
			float d = Vector3.Distance(p, explosionPosition);
			if (isKinematic || (explosionRadius > 0f && d > explosionRadius)) return;
			Vector3 dir = (p - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			if (dir == Vector3.zero) dir = Vector3.up;
			velocity += dir * explosionForce * (explosionRadius > 0f ? 1f - d / explosionRadius : 1f) * Time.sFixedDeltaTime;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct Ray
	{
		Vector3 mOrigin, mDirection;

		public Ray(Vector3 origin, Vector3 direction)
		{
			mOrigin = origin;
			mDirection = direction.normalized;
		}

		public Vector3 origin { get { return mOrigin; } }
		public Vector3 direction { get { return mDirection; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		static readonly Vector3 sGravity = new Vector3(0f, -9.81f, 0f);

		sealed class Contact
		{
			internal Collider A, B;
			internal bool Trigger;
		}

		static Dictionary<long, Contact> sContacts = new Dictionary<long, Contact>();

		internal static void Reset() { sContacts = new Dictionary<long, Contact>(); }

		// Moves the bodies, then sends enter/exit messages for boxes that began or stopped overlapping.
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = Host.sBodies;
			for (int i = 0; i < bodies.Count; i++)
			{
				Rigidbody rb = bodies[i];
				if (rb.mDestroyed || rb.isKinematic || !rb.mGameObject.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity += sGravity * dt;
				Transform t = rb.transform;
				// Non-trigger contacts only send messages here: nothing separates, stops or
				// bounces the boxes, so they pass through each other, unlike Unity, which resolves
				// the collision and changes the velocities.
				t.position += rb.velocity * dt;
				float w = rb.angularVelocity.magnitude;
				if (w > 0f)
					t.rotation = (Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, rb.angularVelocity) * t.rotation).Normalized();
			}

			// live boxes; the ones with a rigidbody are tested against all others
			List<Collider> all = new List<Collider>();
			List<Rigidbody> owners = new List<Rigidbody>();
			foreach (Collider c in Host.sColliders)
				if (c.Live) { all.Add(c); owners.Add(c.attachedRigidbody); }
			int n = all.Count;
			Vector3[] min = new Vector3[n], max = new Vector3[n];
			for (int i = 0; i < n; i++) all[i].WorldBox(out min[i], out max[i]);

			Dictionary<long, Contact> now = new Dictionary<long, Contact>();
			List<Contact> entered = new List<Contact>();
			for (int i = 0; i < n; i++)
			{
				if (owners[i] == null) continue;
				for (int j = 0; j < n; j++)
				{
					if (j == i || (owners[j] != null && j < i) || (object)owners[j] == owners[i]) continue;
					if (min[i].x > max[j].x || max[i].x < min[j].x || min[i].y > max[j].y || max[i].y < min[j].y
						|| min[i].z > max[j].z || max[i].z < min[j].z) continue;
					Collider a = all[i], b = all[j];
					if (a.mId > b.mId) { Collider s = a; a = b; b = s; }
					long key = ((long)a.mId << 32) | (uint)b.mId;
					Contact c;
					if (!sContacts.TryGetValue(key, out c))
					{
						c = new Contact { A = a, B = b, Trigger = a.isTrigger || b.isTrigger };
						entered.Add(c);
					}
					now[key] = c;
				}
			}
			List<Contact> left = new List<Contact>();
			foreach (KeyValuePair<long, Contact> kv in sContacts)
				if (!now.ContainsKey(kv.Key) && kv.Value.A.Live && kv.Value.B.Live)
					left.Add(kv.Value);
			sContacts = now;

			// Only enter and exit messages are sent; Unity also sends OnTriggerStay and
			// OnCollisionStay every physics step while two colliders keep touching.
			foreach (Contact c in entered)
				Send(c, c.Trigger ? "OnTriggerEnter" : "OnCollisionEnter");
			foreach (Contact c in left)
				Send(c, c.Trigger ? "OnTriggerExit" : "OnCollisionExit");
		}

		static void Send(Contact c, string message)
		{
			SendTo(c.A, c.B, message, c.Trigger);
			SendTo(c.B, c.A, message, c.Trigger);
		}

		// to the collider's object and, if elsewhere, the object holding its rigidbody
		static void SendTo(Collider self, Collider other, string message, bool trigger)
		{
			Rigidbody own = self.attachedRigidbody, theirs = other.attachedRigidbody;
			object arg = other;
			if (!trigger)
				arg = new Collision { collider = other, rigidbody = theirs };
			Host.SendPhysicsMessage(self.gameObject, message, arg);
			if (own != null && own.gameObject != self.gameObject)
				Host.SendPhysicsMessage(own.gameObject, message, arg);
		}

		// nearest box the ray enters within distance (boxes it starts inside and layer 2, Ignore Raycast, are skipped)
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (Collider c in Host.sColliders)
			{
				if (!c.Live || c.gameObject.layer == 2) continue;
				Vector3 min, max;
				c.WorldBox(out min, out max);
				float tIn = float.NegativeInfinity, tOut = float.PositiveInfinity;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					float o = ray.origin[k], d = ray.direction[k];
					if (Math.Abs(d) < 1e-9f)
					{
						miss = o < min[k] || o > max[k];
						continue;
					}
					float t1 = (min[k] - o) / d, t2 = (max[k] - o) / d;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > tIn) tIn = t1;
					if (t2 < tOut) tOut = t2;
					miss = tIn > tOut;
				}
				if (miss || tIn < 0f || tIn > distance || tIn >= best) continue;
				best = tIn;
				hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * tIn, distance = tIn };
			}
			return hitInfo.collider != null;
		}
	}
}
