// Stand-in for the Unity engine's physics: rigidbodies move by their velocity; sphere and capsule colliders, taken as spheres, report contacts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public PhysicMaterial material;
	}

	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class CapsuleCollider : Collider { public float radius = 0.5f; }
	public class BoxCollider : Collider { }

	public class PhysicMaterial : Object
	{
		public float bounciness;
		public PhysicMaterial(string name) { this.name = name; }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
	}

	internal static class PhysicsWorld
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static bool Live(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.isPrefab; }
		static float Radius(Collider c)
		{
			Vector3 s = c.transform.lossyScale;
			float r = c is SphereCollider sc ? sc.radius : ((CapsuleCollider)c).radius;
			return r * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
		}

		/// <summary>
		/// Unlike Unity, touching bodies are not pushed apart or bounced, and bounciness is never
		/// read. OnCollisionEnter is sent only once, when a pair starts touching, and only pairs
		/// whose first member is a SphereCollider with a Rigidbody are checked.
		/// </summary>
		internal static void Step(float dt)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (Component c in Engine.components.ToArray())
			{
				if (c is Rigidbody rb && Live(rb))
				{
					if (rb.useGravity) rb.velocity += new Vector3(0, -9.81f, 0) * dt;
					rb.transform.position += rb.velocity * dt;
				}
				if ((c is SphereCollider || c is CapsuleCollider) && Live(c) && ((Collider)c).enabled) colliders.Add((Collider)c);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders)
			{
				Rigidbody ra = a.GetComponent<Rigidbody>();
				if (!(a is SphereCollider) || ra == null) continue;
				foreach (Collider b in colliders)
				{
					if (b.gameObject == a.gameObject || now.Contains((b, a))) continue;
					if ((a.transform.position - b.transform.position).magnitude >= Radius(a) + Radius(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
					Rigidbody rbb = b.GetComponent<Rigidbody>();
					Vector3 vb = rbb == null ? Vector3.zero : rbb.velocity;
					Engine.Send(a.gameObject, "OnCollisionEnter", Contact(a, b, vb - ra.velocity), false);
					Engine.Send(b.gameObject, "OnCollisionEnter", Contact(b, a, ra.velocity - vb), false);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		// The collision as "self" sees it: the other collider, the normal from it towards self.
		static Collision Contact(Collider self, Collider other, Vector3 relative)
		{
			Vector3 normal = (self.transform.position - other.transform.position).normalized;
			ContactPoint p = new ContactPoint { normal = normal, point = other.transform.position + normal * Radius(other) };
			return new Collision { collider = other, contacts = new[] { p }, relativeVelocity = relative };
		}
	}
}
