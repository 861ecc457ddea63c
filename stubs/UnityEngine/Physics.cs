// Stand-in for Unity's physics: the least that lets a body fall, land, hit and pass through
// triggers. Colliders are axis-aligned boxes at their transform; rotation and scale are ignored.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		Vector3 currentVelocity;
		bool sleeping;
		public bool isKinematic;

		/// <summary>
		/// Setting the velocity wakes a sleeping body.
		/// </summary>
		public Vector3 velocity
		{
			get { return currentVelocity; }
			set { currentVelocity = value; sleeping = false; }
		}

		public void Sleep()
		{
			currentVelocity = Vector3.zero;
			sleeping = true;
		}

		internal bool moving { get { return !isKinematic && gameObject.activeInHierarchy; } }

		internal void Integrate(float deltaTime)
		{
			if (sleeping) return;
			currentVelocity += Physics.gravity * deltaTime;
			transform.position += currentVelocity * deltaTime;
		}
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 center;

		internal abstract Vector3 Extents { get; }

		internal Vector3 Min { get { return transform.position + center - Extents; } }
		internal Vector3 Max { get { return transform.position + center + Extents; } }

		internal Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
		internal override Vector3 Extents { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 Extents { get { return new Vector3(radius, radius, radius); } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 Extents { get { return new Vector3(radius, Math.Max(height * 0.5f, radius), radius); } }
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		const float contactSlop = 0.01f;
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> ActiveColliders()
		{
			var found = new List<Collider>();
			foreach (var component in PlayerLoop.Components())
			{
				var collider = component as Collider;
				if (collider && collider.enabled && collider.gameObject.activeInHierarchy) found.Add(collider);
			}
			return found;
		}

		/// <summary>
		/// Moves each non-kinematic body, then sends OnTriggerEnter or OnCollisionEnter to both sides
		/// of each contact that began this step. A collider with no moving body pushes a body out.
		/// </summary>
		internal static void Simulate()
		{
			foreach (var component in PlayerLoop.Components())
			{
				var body = component as Rigidbody;
				if (body && body.moving) body.Integrate(Time.deltaTime);
			}
			var colliders = ActiveColliders();
			var touching = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders)
			{
				var body = a.attachedRigidbody;
				if (body == null || !body.moving) continue;
				foreach (var b in colliders)
				{
					var other = b.attachedRigidbody;
					if (a == b || body == other || !Overlap(a, b, contactSlop)) continue;
					var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
					if (!touching.Add(pair)) continue;
					var solid = !a.isTrigger && !b.isTrigger;
					// Only a body against a collider with no moving body is pushed out, so two
					// moving bodies overlap and pass through each other, unlike Unity, where two
					// non-trigger rigidbodies collide.
					if (solid && (other == null || !other.moving)) PushOut(body, a, b);
					// A pair already touching last step sends nothing, and a pair that comes apart
					// sends nothing either: there is no OnCollisionStay, OnCollisionExit,
					// OnTriggerStay or OnTriggerExit here, all of which Unity sends.
					if (contacts.Contains(pair)) continue;
					if (solid)
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
					}
					else
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
				}
			}
			contacts.Clear();
			contacts.UnionWith(touching);
		}

		static bool Overlap(Collider a, Collider b, float slop)
		{
			Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
			return aMin.x < bMax.x + slop && bMin.x < aMax.x + slop && aMin.y < bMax.y + slop && bMin.y < aMax.y + slop
				&& aMin.z < bMax.z + slop && bMin.z < aMax.z + slop;
		}

		/// <summary>
		/// Along the axis of least depth, and stops the body's velocity on that axis.
		/// </summary>
		static void PushOut(Rigidbody body, Collider a, Collider b)
		{
			if (!Overlap(a, b, 0f)) return;
			Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
			var depth = new Vector3(Math.Min(aMax.x, bMax.x) - Math.Max(aMin.x, bMin.x), Math.Min(aMax.y, bMax.y) - Math.Max(aMin.y, bMin.y),
				Math.Min(aMax.z, bMax.z) - Math.Max(aMin.z, bMin.z));
			var axis = depth.x < depth.y ? (depth.x < depth.z ? 0 : 2) : (depth.y < depth.z ? 1 : 2);
			var side = (aMin[axis] + aMax[axis]) < (bMin[axis] + bMax[axis]) ? -1f : 1f;
			var shift = Vector3.zero;
			shift[axis] = depth[axis] * side;
			body.transform.position += shift;
			var velocity = body.velocity;
			velocity[axis] = 0f;
			body.velocity = velocity;
		}

		/// <summary>
		/// A hit for each enabled collider that the segment crosses, triggers included.
		/// </summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance)
		{
			var hits = new List<RaycastHit>();
			var end = origin + direction * distance;
			foreach (var collider in ActiveColliders())
			{
				float enter = 0f, exit = 1f;
				Vector3 min = collider.Min, max = collider.Max;
				var crosses = true;
				for (var axis = 0; axis < 3 && crosses; axis++)
				{
					var delta = end[axis] - origin[axis];
					if (Math.Abs(delta) < 1e-6f)
					{
						crosses = origin[axis] >= min[axis] && origin[axis] <= max[axis];
						continue;
					}
					var t1 = (min[axis] - origin[axis]) / delta;
					var t2 = (max[axis] - origin[axis]) / delta;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
					crosses = enter <= exit;
				}
				if (crosses) hits.Add(new RaycastHit { collider = collider });
			}
			return hits.ToArray();
		}
	}
}
