// Stand-in for Unity 4's physics, kept plain: a collider is an axis-aligned box around its object
// (BoxCollider size/center, other colliders 1 x 1 x 1, times the object's scale; a rotated object's
// box is the box that holds it). Each physics step moves non-kinematic rigidbodies by velocity (no
// gravity, no turning), then boxes that start to overlap send OnCollisionEnter (OnTriggerEnter when
// either is a trigger) and boxes that part send OnCollisionExit/OnTriggerExit. Raycast tests boxes.
// WheelCollider only stores its values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unity also has Acceleration and VelocityChange; this stub has only Force and Impulse, with
	/// Unity's numbers for these two.
	/// </summary>
	public enum ForceMode { Force = 0, Impulse = 1 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool detectCollisions = true;
		public RigidbodyConstraints constraints;
		public Vector3 centerOfMass;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode); }

		// The mass is 1 (the scripts never set one).
		static Vector3 Change(Vector3 f, ForceMode mode)
		{
			return mode == ForceMode.Impulse ? f : f * Time.fixedDeltaTime;
		}

		internal void Move()
		{
			Vector3 step = velocity * Time.fixedDeltaTime;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) step.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) step.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) step.z = 0;
			transform.position += step;
		}
	}

	public class Collider : Component
	{
		static int count;
		internal readonly int id = ++count;
		public bool enabled = true;
		public bool isTrigger;

		// The Rigidbody on this object or the nearest one above it.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentField)
				{
					var rb = t.go.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal virtual Vector3 BoxSize { get { return Vector3.one; } }
		internal virtual Vector3 BoxCenter { get { return Vector3.zero; } }
		internal virtual bool Solid { get { return true; } }

		// World box: centre and half extents.
		internal void Box(out Vector3 center, out Vector3 half)
		{
			center = transform.TransformPoint(BoxCenter);
			Vector3 s = Vector3.Scale(BoxSize, transform.lossyScale) * 0.5f;
			Quaternion r = transform.rotation;
			Vector3 a = r * new Vector3(s.x, 0, 0), b = r * new Vector3(0, s.y, 0), c = r * new Vector3(0, 0, s.z);
			half = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x),
				Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y),
				Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		internal override Vector3 BoxSize { get { return size; } }
		internal override Vector3 BoxCenter { get { return center; } }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		internal override Vector3 BoxCenter { get { return center; } }
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		internal override bool Solid { get { return false; } }
	}

	// What the other side of a contact was, as OnCollisionEnter receives it: plainly the collider's own
	// object (a child box under a Rigidbody reports itself, not the Rigidbody's object).
	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance;
	}

	public struct LayerMask
	{
		public int value;
		/// <summary>
		/// Only int to LayerMask converts here, unlike Unity, which also converts a LayerMask back
		/// to int implicitly.
		/// </summary>
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{ return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers); }

		// The nearest box the ray enters within distance (a box holding the origin is not hit).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			float best = float.PositiveInfinity;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.Box(out Vector3 center, out Vector3 half);
				if (!RayBox(origin, dir, center - half, center + half, out float t)) continue;
				if (t > distance || t >= best) continue;
				best = t;
				hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return hitInfo.collider != null;
		}

		static bool RayBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tEnter)
		{
			tEnter = float.NegativeInfinity;
			float tExit = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float oa = axis == 0 ? o.x : axis == 1 ? o.y : o.z;
				float da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
				float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
				float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
				if (Math.Abs(da) < 1e-9f)
				{
					if (oa < lo || oa > hi) return false;
					continue;
				}
				float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tEnter) tEnter = t1;
				if (t2 < tExit) tExit = t2;
			}
			return tEnter >= 0 && tEnter <= tExit;
		}

		// Colliders that take part: enabled, on active scene objects.
		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in World.Objects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component comp in go.components)
					if (comp is Collider c && c.enabled && c.Solid && !c.destroyed) list.Add(c);
			}
			return list;
		}

		// ---------- the step ----------
		class Pair { public Collider a, b; public bool trigger; }
		static Dictionary<long, Pair> touching = new Dictionary<long, Pair>();

		internal static void Reset() { touching = new Dictionary<long, Pair>(); }

		internal static void Step()
		{
			foreach (GameObject go in World.Objects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component comp in go.components.ToArray())
					if (comp is Rigidbody rb && !rb.isKinematic && !rb.destroyed) rb.Move();
			}
			Contacts();
		}

		static void Contacts()
		{
			var cols = new List<Collider>();
			var rbs = new List<Rigidbody>();
			var roots = new List<Transform>();
			var centers = new List<Vector3>();
			var halves = new List<Vector3>();
			foreach (Collider c in Colliders())
			{
				Rigidbody rb = c.attachedRigidbody;
				if (rb != null && !rb.detectCollisions) continue;
				c.Box(out Vector3 center, out Vector3 half);
				cols.Add(c); rbs.Add(rb); roots.Add(c.transform.root); centers.Add(center); halves.Add(half);
			}
			var now = new Dictionary<long, Pair>();
			var entered = new List<Pair>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					bool trigger = a.isTrigger || b.isTrigger;
					// Colliders under one root never touch each other in this stub, even on two
					// separate Rigidbodies, which Unity would let collide.
					if (ReferenceEquals(roots[i], roots[j])) continue;
					// A trigger pair is reported here even when neither side has a Rigidbody,
					// unlike Unity, which sends no trigger messages between two colliders that
					// both lack one.
					if (rbs[i] == null && rbs[j] == null && !trigger) continue;
					if (!Overlap(centers[i], halves[i], centers[j], halves[j])) continue;
					long key = Key(a, b);
					var pair = touching.TryGetValue(key, out Pair old) ? old : new Pair { a = a, b = b, trigger = trigger };
					now[key] = pair;
					if (old == null) entered.Add(pair);
				}
			var left = new List<Pair>();
			foreach (var kv in touching) if (!now.ContainsKey(kv.Key)) left.Add(kv.Value);
			touching = now;

			// Only Enter and Exit are sent, unlike Unity, which also sends OnCollisionStay and
			// OnTriggerStay on each step while a pair keeps touching.
			foreach (Pair p in entered) Tell(p, "Enter");
			foreach (Pair p in left)
				if (!p.a.destroyed && !p.b.destroyed && p.a.gameObject.activeInHierarchy && p.b.gameObject.activeInHierarchy)
					Tell(p, "Exit");
		}

		static long Key(Collider a, Collider b)
		{
			int x = Math.Min(a.id, b.id), y = Math.Max(a.id, b.id);
			return ((long)x << 32) | (uint)y;
		}

		static bool Overlap(Vector3 ca, Vector3 ha, Vector3 cb, Vector3 hb)
		{
			return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y && Math.Abs(ca.z - cb.z) < ha.z + hb.z;
		}

		static void Tell(Pair p, string phase)
		{
			if (p.trigger)
			{
				Deliver(p.a, "OnTrigger" + phase, p.b);
				Deliver(p.b, "OnTrigger" + phase, p.a);
			}
			else
			{
				Deliver(p.a, "OnCollision" + phase, Hit(p.b));
				Deliver(p.b, "OnCollision" + phase, Hit(p.a));
			}
		}

		static Collision Hit(Collider other)
		{
			return new Collision { collider = other };
		}

		// To the scripts of the collider's object, and of its Rigidbody's object when that is another.
		static void Deliver(Collider self, string message, object arg)
		{
			if (self.destroyed) return;
			GameObject own = self.gameObject;
			World.SendMessage(own, message, arg, true);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && !ReferenceEquals(rb.gameObject, own) && !rb.gameObject.destroyed)
				World.SendMessage(rb.gameObject, message, arg, true);
		}
	}
}
