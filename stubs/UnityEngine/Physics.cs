// Stand-in for the Unity engine (4.x scripting API): colliders, rigidbodies, raycasts and the
// trigger and collision messages. Boxes only, rotation ignored, no gravity, no torque.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
		internal virtual bool Box(out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }
		/// <summary>The Rigidbody of this object or of the nearest parent that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null)
						return t.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>World box: position + center, size x scale.</summary>
		internal override bool Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(center, s), h = Vector3.Scale(size, s) * 0.5f;
			h = new Vector3(Mathf.Abs(h.x), Mathf.Abs(h.y), Mathf.Abs(h.z));
			min = c - h;
			max = c + h;
			return true;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f, suspensionDistance = 0.3f;
		/// <summary>Casts down over radius + suspensionDistance.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			RaycastHit ground;
			bool grounded = Physics.Raycast(transform.position, -transform.up, out ground, radius + suspensionDistance);
			hit = new WheelHit { point = ground.point, collider = ground.collider };
			return grounded;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		internal Vector3 force;
		public void AddForce(Vector3 f) { force += f; }
		/// <summary>Moves the body as AddForce does; the turn it would give is not simulated.</summary>
		public void AddForceAtPosition(Vector3 f, Vector3 position) { force += f; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static List<Collider> live;
		static int liveVersion = -1;

		internal static void Clear() { overlaps.Clear(); liveVersion = -1; }

		static List<Collider> Live()
		{
			if (liveVersion != Engine.changed)
			{
				live = Engine.components.OfType<Collider>().Where(c => c.Live && !(c is WheelCollider)).ToList();
				liveVersion = Engine.changed;
			}
			return live;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			RaycastHit[] hits = RaycastAll(origin, direction, distance);
			hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
			return hits.Length > 0;
		}
		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray.origin, ray.direction, Mathf.Infinity); }

		/// <summary>Every active enabled collider on the ray, but not one that holds its origin.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance)
		{
			var hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			foreach (Collider c in Live())
			{
				Vector3 min, max;
				c.Box(out min, out max);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				bool inside = true, miss = false;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = Get(origin, axis), v = Get(d, axis), lo = Get(min, axis), hi = Get(max, axis);
					inside &= o >= lo && o <= hi;
					if (Mathf.Abs(v) < 1e-7f)
						miss |= o < lo || o > hi;
					else
					{
						float t1 = (lo - o) / v, t2 = (hi - o) / v;
						near = Mathf.Max(near, Mathf.Min(t1, t2));
						far = Mathf.Min(far, Mathf.Max(t1, t2));
					}
				}
				if (!inside && !miss && near <= far && near >= 0 && near <= distance)
					hits.Add(new RaycastHit { collider = c, distance = near, point = origin + d * near });
			}
			return hits.ToArray();
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Box(out amin, out amax);
			b.Box(out bmin, out bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		// One step: v += F/m dt, p += v dt, then enter and exit messages for the overlaps that
		// began or ended, where one of the two colliders belongs to a Rigidbody.
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Engine.components.OfType<Rigidbody>().Where(r => r.Live).ToList())
			{
				if (!body.isKinematic)
				{
					body.velocity += body.force * (dt / body.mass);
					body.transform.position += body.velocity * dt;
				}
				body.force = Vector3.zero;
			}
			List<Collider> colliders = Live();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders)
			{
				Rigidbody body = a.attachedRigidbody;
				if (body == null)
					continue;
				foreach (Collider b in colliders)
					if (b != a && b.attachedRigidbody != body && Overlap(a, b))
						now.Add(a.id < b.id ? (a, b) : (b, a));
			}
			foreach (var pair in now)
				if (!overlaps.Contains(pair))
				{
					bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
					Tell(pair.Item1, pair.Item2, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
					Tell(pair.Item2, pair.Item1, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
				}
			foreach (var pair in overlaps)
				if (!now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger))
				{
					Tell(pair.Item1, pair.Item2, "OnTriggerExit", true);
					Tell(pair.Item2, pair.Item1, "OnTriggerExit", true);
				}
			overlaps = now;
		}

		// To the collider's object and to its Rigidbody's object, while active.
		static void Tell(Collider self, Collider other, string message, bool trigger)
		{
			object arg = trigger ? (object)other : new Collision { collider = other };
			if (self.gameObject.activeInHierarchy)
				self.gameObject.SendMessage(message, arg);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject && body.gameObject.activeInHierarchy)
				body.gameObject.SendMessage(message, arg);
		}
	}
}
