// Stand-in for the Unity engine's 2D physics: bodies moved by velocity and gravity, trigger and collision messages for overlapping collider bounds, raycasts against them; joints keep their values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);

		static Dictionary<Tuple<Collider2D, Collider2D>, bool> contacts = new Dictionary<Tuple<Collider2D, Collider2D>, bool>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D[] hits = RaycastAll(origin, direction, float.PositiveInfinity);
			return hits.Length > 0 ? hits[0] : new RaycastHit2D();
		}

		// The colliders along the ray, nearest first; a collider that holds the origin is not hit.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
		{
			Vector2 d = direction.normalized;
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (Collider2D c in Colliders())
			{
				Bounds b = c.bounds;
				if (origin.x >= b.min.x && origin.x <= b.max.x && origin.y >= b.min.y && origin.y <= b.max.y)
					continue;
				float near = 0f, far = distance;
				Vector2 normal = Vector2.zero;
				if (!Slab(origin.x, d.x, b.min.x, b.max.x, new Vector2(1f, 0f), ref near, ref far, ref normal)
					|| !Slab(origin.y, d.y, b.min.y, b.max.y, new Vector2(0f, 1f), ref near, ref far, ref normal))
					continue;
				hits.Add(new RaycastHit2D { point = origin + d * near, normal = normal, distance = near, collider = c });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		static bool Slab(float o, float d, float lo, float hi, Vector2 axis, ref float near, ref float far, ref Vector2 normal)
		{
			if (Math.Abs(d) < 1e-9f)
				return o >= lo && o <= hi;
			float t1 = (lo - o) / d, t2 = (hi - o) / d;
			if (Math.Min(t1, t2) > near)
			{
				near = Math.Min(t1, t2);
				normal = d > 0f ? -axis : axis;
			}
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		static List<Collider2D> Colliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider2D && ((Collider2D)c).enabled)
							list.Add((Collider2D)c);
			return list;
		}

		internal static void Step(float dt)
		{
			foreach (GameObject g in Host.objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Rigidbody2D body in g.GetComponents<Rigidbody2D>())
						body.Move(dt);
			List<Collider2D> colliders = Colliders();
			Dictionary<Tuple<Collider2D, Collider2D>, bool> now = new Dictionary<Tuple<Collider2D, Collider2D>, bool>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D bodyA = a.attachedRigidbody, bodyB = b.attachedRigidbody;
					if ((bodyA == null && bodyB == null) || bodyA == bodyB || !Overlap(a.bounds, b.bounds))
						continue;
					Tuple<Collider2D, Collider2D> pair = Tuple.Create(a, b);
					// Solid contacts only raise messages here: nothing stops or separates the
					// bodies, and PhysicsMaterial2D friction and bounciness have no effect,
					// whereas Unity resolves the contact.
					bool trigger = a.isTrigger || b.isTrigger;
					bool stay = contacts.ContainsKey(pair);
					now[pair] = trigger;
					if (trigger)
						Trigger(a, b, stay ? "OnTriggerStay2D" : "OnTriggerEnter2D");
					else
						Collide(a, b, stay ? "OnCollisionStay2D" : "OnCollisionEnter2D");
				}
			}
			foreach (KeyValuePair<Tuple<Collider2D, Collider2D>, bool> old in contacts)
			{
				Collider2D a = old.Key.Item1, b = old.Key.Item2;
				if (!now.ContainsKey(old.Key) && a != null && b != null)
				{
					if (old.Value)
						Trigger(a, b, "OnTriggerExit2D");
					else
						Collide(a, b, "OnCollisionExit2D");
				}
			}
			contacts = now;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		}

		static void Trigger(Collider2D a, Collider2D b, string message)
		{
			Send(a, message, b);
			Send(b, message, a);
		}

		static void Collide(Collider2D a, Collider2D b, string message)
		{
			Send(a, message, Collision(a, b));
			Send(b, message, Collision(b, a));
		}

		// What `self` is told about touching `other`: the middle of the overlap, a normal pointing from other to self.
		static Collision2D Collision(Collider2D self, Collider2D other)
		{
			Bounds s = self.bounds, o = other.bounds;
			float minX = Math.Max(s.min.x, o.min.x), maxX = Math.Min(s.max.x, o.max.x);
			float minY = Math.Max(s.min.y, o.min.y), maxY = Math.Min(s.max.y, o.max.y);
			Vector2 normal = maxX - minX < maxY - minY
				? new Vector2(s.center.x >= o.center.x ? 1f : -1f, 0f)
				: new Vector2(0f, s.center.y >= o.center.y ? 1f : -1f);
			ContactPoint2D contact = new ContactPoint2D { point = new Vector2((minX + maxX) / 2f, (minY + maxY) / 2f), normal = normal };
			return new Collision2D { gameObject = other.gameObject, contacts = new[] { contact }, relativeVelocity = Velocity(other) - Velocity(self) };
		}

		static Vector2 Velocity(Collider2D c)
		{
			Rigidbody2D body = c.attachedRigidbody;
			return body == null ? Vector2.zero : body.velocity;
		}

		// To the collider's object, and to its rigidbody's object when that is a parent.
		static void Send(Collider2D self, string message, object arg)
		{
			Host.Send(self.gameObject, message, arg);
			Rigidbody2D body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
				Host.Send(body.gameObject, message, arg);
		}

		internal static void Reset()
		{
			gravity = new Vector2(0f, -9.81f);
			contacts.Clear();
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		public bool isKinematic;
		public Vector2 centerOfMass;
		[NonSerialized] Vector2 force;
		[NonSerialized] float torque;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (mode == ForceMode2D.Impulse)
				velocity += force / mass;
			else
				this.force += force;
		}

		public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
		{
			// Angular change, here and in Move, divides torque by mass, where Unity divides by the
			// body's rotational inertia, which also depends on its shape.
			if (mode == ForceMode2D.Impulse)
				angularVelocity += torque / mass * Mathf.Rad2Deg;
			else
				this.torque += torque;
		}

		internal void Move(float dt)
		{
			// A kinematic body stays still here even when it has a velocity, whereas Unity moves a
			// kinematic Rigidbody2D by its velocity and only ignores gravity and forces.
			if (!isKinematic)
			{
				velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
				angularVelocity += torque / mass * Mathf.Rad2Deg * dt;
				transform.position += (Vector3)(velocity * dt);
				transform.rotation = Quaternion.Euler(0f, 0f, angularVelocity * dt) * transform.rotation;
			}
			force = Vector2.zero;
			torque = 0f;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;

		internal virtual Vector2 Center { get { return Vector2.zero; } }

		internal virtual Vector2 Size { get { return Vector2.zero; } }

		// Axis-aligned: the shape's box, scaled with the object and placed at its position.
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 center = transform.position + new Vector3(Center.x * scale.x, Center.y * scale.y, 0f);
				return new Bounds(center, new Vector3(Math.Abs(Size.x * scale.x), Math.Abs(Size.y * scale.y), 0f));
			}
		}

		internal Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D body = t.GetComponent<Rigidbody2D>();
					if (body != null)
						return body;
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override Vector2 Size { get { return size; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		/// <summary>
		/// A circle is hit by rays and touches others as its bounding square here, whereas Unity
		/// uses the round shape.
		/// </summary>
		internal override Vector2 Size { get { return new Vector2(radius * 2f, radius * 2f); } }
	}

	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

		internal override Vector2 Center { get { return (Min + Max) / 2f; } }

		internal override Vector2 Size { get { return Max - Min; } }

		Vector2 Min { get { return Corner(Math.Min); } }

		Vector2 Max { get { return Corner(Math.Max); } }

		Vector2 Corner(Func<float, float, float> pick)
		{
			Vector2 corner = points[0];
			foreach (Vector2 p in points)
				corner = new Vector2(pick(corner.x, p.x), pick(corner.y, p.y));
			return corner;
		}
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public Vector2 normal;
		public float distance;
		public Collider2D collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
		public Vector2 relativeVelocity;
	}

	public class PhysicsMaterial2D : Object
	{
		public float friction = 0.4f;
		public float bounciness;
	}

	public class Joint2D : Behaviour
	{
	}

	public class AnchoredJoint2D : Joint2D
	{
	}

	public class WheelJoint2D : AnchoredJoint2D
	{
		public JointSuspension2D suspension;
		public bool useMotor;
		public JointMotor2D motor;
	}
}
