// Stand-in for the Unity engine's physics: axis-aligned boxes for colliders, a character controller,
// rigidbodies with gravity and contacts, triggers, and Physics2D's point test on BoxCollider2D rectangles.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Half { get { return Vector3.zero; } }
		internal bool Overlaps(Collider o, float skin)
		{
			Vector3 d = Center - o.Center, a = Half, b = o.Half;
			for (int i = 0; i < 3; i++) if (Math.Abs(d[i]) >= a[i] + b[i] + skin) return false;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		internal override Vector3 Half
		{
			get { Vector3 s = Vector3.Scale(transform.lossyScale, size); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; }
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Collision
	{
		public Collider collider;
	}

	public class CharacterController : Collider
	{
		public float height = 2f, radius = 0.5f;
		/// <summary>
		/// A plain settable field here, where Unity's isGrounded is read-only; this Move also
		/// returns nothing, where Unity's returns CollisionFlags.
		/// </summary>
		public bool isGrounded;
		/// <summary>
		/// An upright box here, where Unity's controller is a capsule.
		/// </summary>
		internal override Vector3 Half { get { return new Vector3(radius, height / 2, radius); } }

		/// <summary>Moves axis by axis, stopping at solid colliders; isGrounded when stopped going down.
		/// Each collider touched gets an OnControllerColliderHit to this object's scripts.</summary>
		public void Move(Vector3 motion)
		{
			List<Collider> hits = new List<Collider>();
			bool grounded = false;
			foreach (int axis in new[] { 1, 0, 2 })
			{
				if (motion[axis] == 0) continue;
				Vector3 p = transform.position;
				p[axis] += motion[axis];
				transform.position = p;
				foreach (Collider c in Physics.Solids(this))
				{
					if (!Overlaps(c, 0)) continue;
					p[axis] = c.Center[axis] + Math.Sign(-motion[axis]) * (c.Half[axis] + Half[axis]);
					transform.position = p;
					if (axis == 1 && motion[axis] < 0) grounded = true;
					if (!hits.Contains(c)) hits.Add(c);
				}
			}
			isGrounded = grounded;
			foreach (Collider c in hits) Engine.SendMessage(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c });
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		internal List<Collider> contacts = new List<Collider>();

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// No mass is kept: Force and Acceleration add force times the step, and the other
			// modes add it whole, whereas Unity divides Force and Impulse by mass.
			float scale = mode == ForceMode.Force || mode == ForceMode.Acceleration ? Physics.step : 1f;
			velocity = velocity + force * scale;
		}
	}

	public static class Physics
	{
		internal const float step = 0.02f;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();

		static IEnumerable<T> All<T>() where T : Component
		{
			return Engine.Live().SelectMany(g => g.components).OfType<T>().Where(c => c);
		}
		internal static IEnumerable<Collider> Solids(Component self)
		{
			return All<Collider>().Where(c => !c.isTrigger && c.gameObject != self.gameObject).ToList();
		}

		/// <summary>One physics step: rigidbodies move and collide, then triggers are checked.</summary>
		internal static void Simulate()
		{
			foreach (Rigidbody rb in All<Rigidbody>().ToList())
			{
				Collider own = rb.GetComponent<Collider>();
				if (rb.useGravity) rb.velocity = rb.velocity + gravity * step;
				rb.transform.position = rb.transform.position + rb.velocity * step;
				if (own == null) continue;
				List<Collider> now = new List<Collider>();
				foreach (Collider c in Solids(rb))
				{
					if (!own.Overlaps(c, 0.01f)) continue;
					now.Add(c);
					if (!own.Overlaps(c, 0)) continue;
					// out along the axis of least overlap, and no speed into the surface
					Vector3 d = own.Center - c.Center, p = rb.transform.position, v = rb.velocity;
					int axis = 0; float least = float.MaxValue;
					for (int i = 0; i < 3; i++)
					{
						float o = own.Half[i] + c.Half[i] - Math.Abs(d[i]);
						if (o < least) { least = o; axis = i; }
					}
					float sign = d[axis] >= 0 ? 1 : -1;
					p[axis] += sign * least;
					if (v[axis] * sign < 0) v[axis] = 0;
					rb.transform.position = p; rb.velocity = v;
				}
				foreach (Collider c in now) Engine.SendMessage(rb.gameObject, rb.contacts.Contains(c) ? "OnCollisionStay" : "OnCollisionEnter", new Collision { collider = c });
				// Sent with no Collision argument, unlike Unity, which passes one.
				foreach (Collider c in rb.contacts.Where(c => !now.Contains(c))) Engine.SendMessage(rb.gameObject, "OnCollisionExit");
				rb.contacts = now;
			}
			List<Collider> movers = All<Collider>().Where(c => c is CharacterController || c.GetComponent<Rigidbody>() != null).ToList();
			foreach (Collider trigger in All<Collider>().Where(c => c.isTrigger).ToList())
				foreach (Collider other in movers)
				{
					bool was = inside.Contains((trigger, other)), now = trigger.Overlaps(other, 0);
					if (now) inside.Add((trigger, other)); else inside.Remove((trigger, other));
					if (now || was) Engine.SendMessage(trigger.gameObject, now ? (was ? "OnTriggerStay" : "OnTriggerEnter") : "OnTriggerExit", other);
				}
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the first active rectangle that holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// direction is ignored and only the origin is tested, unlike Unity, which casts along
			// it.
			foreach (BoxCollider2D b in Engine.Live().SelectMany(g => g.components).OfType<BoxCollider2D>())
			{
				if (!b.enabled) continue;
				Vector3 p = origin;
				p.z = b.transform.position.z;
				Vector3 l = b.transform.InverseTransformPoint(p);
				if (Math.Abs(l.x - b.offset.x) <= b.size.x / 2 && Math.Abs(l.y - b.offset.y) <= b.size.y / 2)
					return new RaycastHit2D { collider = b };
			}
			return new RaycastHit2D();
		}
	}
}
