// Stand-in for Unity's physics (UnityEngine), written from this project's callers; not Unity's code.
// Every collider is an axis-aligned box; bodies have mass 1 and move under gravity and the forces
// added since the last step.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		internal abstract Vector3 Center { get; }
		internal abstract Vector3 Size { get; }

		/// <summary>The box's lowest and highest corners, moved by shift.</summary>
		internal (Vector3 min, Vector3 max) Box(Vector3 shift = default)
		{
			// Box uses only position and Center, not the transform's rotation or scale, so every
			// box stays axis-aligned, unlike Unity's colliders, which turn and scale with their
			// object.
			var middle = transform.position + Center + shift;
			var half = Size * 0.5f;
			return (middle - half, middle + half);
		}

		internal bool Overlaps(Collider other, Vector3 shift = default)
		{
			var (a0, a1) = Box(shift);
			var (b0, b1) = other.Box();
			for (var i = 0; i < 3; i++)
				if (a1[i] <= b0[i] || b1[i] <= a0[i]) return false;
			return true;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		internal override Vector3 Center => center;
		internal override Vector3 Size => size;
	}

	public sealed class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;

		internal override Vector3 Center => center;
		/// <summary>
		/// This is a box around the controller, where Unity's controller is a capsule.
		/// </summary>
		internal override Vector3 Size => new Vector3(radius * 2, height, radius * 2);

		/// <summary>Moves by speed * deltaTime in x and z, unless that runs into a collider it was clear of.</summary>
		public void SimpleMove(Vector3 speed)
		{
			// Unlike Unity's SimpleMove, this adds no gravity, and a blocked move is dropped whole
			// instead of sliding along the obstacle.
			var step = new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			var bump = Physics.Colliders().FirstOrDefault(c => c.gameObject != gameObject && Overlaps(c, step) && !Overlaps(c));
			if (bump == null)
				transform.position += step;
			else
				gameObject.SendMessage("OnCharacterColliderHit", bump);
		}
	}

	public sealed class Rigidbody : Component
	{
		internal Vector3 velocity, force, spin, torque;
		internal HashSet<Collider> contacts = new HashSet<Collider>();

		/// <summary>In the body's own axes, acting for one step.</summary>
		public void AddRelativeForce(Vector3 force) => this.force += transform.rotation * force;

		public void AddRelativeTorque(float x, float y, float z) => torque += transform.rotation * new Vector3(x, y, z);
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Transform transform => gameObject.transform;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		internal static IEnumerable<Collider> Colliders() => Host.objects.Where(g => g.inPlay).SelectMany(g => g.components.OfType<Collider>()).ToList();

		/// <summary>The nearest box that the ray enters within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var nearest = maxDistance;
			foreach (var collider in Colliders())
			{
				var (min, max) = collider.Box();
				// enter starts at 0, so a box holding the origin is hit at distance 0, while
				// Unity's Raycast skips colliders the ray starts inside.
				float enter = 0, leave = nearest;
				for (var i = 0; i < 3 && enter <= leave; i++)
				{
					if (Math.Abs(ray.direction[i]) < 1e-9f)
					{
						if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) leave = -1;
						continue;
					}
					float t0 = (min[i] - ray.origin[i]) / ray.direction[i], t1 = (max[i] - ray.origin[i]) / ray.direction[i];
					enter = Math.Max(enter, Math.Min(t0, t1));
					leave = Math.Min(leave, Math.Max(t0, t1));
				}
				if (enter <= leave)
				{
					nearest = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) => Colliders().Where(c =>
		{
			var (min, max) = c.Box();
			var gap = new Vector3();
			for (var i = 0; i < 3; i++) gap[i] = Math.Clamp(position[i], min[i], max[i]) - position[i];
			return Vector3.Dot(gap, gap) <= radius * radius;
		}).ToArray();

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		/// <summary>
		/// Moves each body; one that comes to overlap a collider is pushed back out along the axis of
		/// least depth, stops along that normal, and gets OnCollisionEnter once for the contact.
		/// </summary>
		internal static void Step()
		{
			var dt = Time.deltaTime;
			var bodies = Host.objects.Where(g => g.inPlay).Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null).ToList();
			var colliders = Colliders();
			foreach (var body in bodies)
			{
				body.velocity += (gravity + body.force) * dt;
				body.spin += body.torque * dt;
				body.force = body.torque = default;
				body.transform.position += body.velocity * dt;
				body.transform.rotation = Quaternion.Euler(body.spin * (dt * 180 / MathF.PI)) * body.transform.rotation;
			}
			foreach (var body in bodies)
			{
				var moved = body.transform;
				var own = body.GetComponent<Collider>();
				if (own == null) continue;
				var touching = new HashSet<Collider>();
				var hits = new List<Collision>();
				foreach (var other in colliders)
				{
					if (other.gameObject == body.gameObject || ignored.Contains((own, other))) continue;
					var (a0, a1) = own.Box();
					var (b0, b1) = other.Box();
					float depth = float.MaxValue, side = 0;
					int axis = 0;
					for (var i = 0; i < 3 && depth >= -1e-4f; i++)
					{
						float below = a1[i] - b0[i], above = b1[i] - a0[i];
						if (below < depth) (depth, axis, side) = (below, i, -1);
						if (above < depth) (depth, axis, side) = (above, i, 1);
					}
					if (depth < -1e-4f) continue;
					if (depth <= 1e-4f)
					{
						if (body.contacts.Contains(other)) touching.Add(other);
						continue;
					}
					var normal = new Vector3();
					normal[axis] = side;
					moved.position += normal * depth;
					if (body.velocity[axis] * side < 0)
					{
						var v = body.velocity;
						v[axis] = 0;
						body.velocity = v;
					}
					touching.Add(other);
					if (body.contacts.Contains(other)) continue;
					var point = moved.position + own.Center;
					for (var i = 0; i < 3; i++) point[i] = Math.Clamp(point[i], b0[i], b1[i]);
					point[axis] = side > 0 ? b1[axis] : b0[axis];
					hits.Add(new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = point, normal = normal } } });
				}
				body.contacts = touching;
				// Only the moving body gets OnCollisionEnter; Unity also sends it to the other
				// collider's object.
				foreach (var hit in hits) body.gameObject.SendMessage("OnCollisionEnter", hit);
			}
		}
	}
}
