// A plain stand-in of the Unity engine: rigidbodies driven by wheel torque, box colliders, contacts and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
		public float mass = 1;
	}

	public class Collider : Component
	{
	}

	// An axis-aligned box about its object's world position plus center.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
	}

	public class WheelCollider : Component
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius = 0.5f;

		public float rpm
		{
			get
			{
				Rigidbody body = Physics.Body(transform);
				// Unity reports the simulated spin of the wheel; this stub derives rpm from the
				// body's forward speed over the wheel's circumference, so a wheel never slips.
				return body == null ? 0 : Vector3.Dot(body.velocity, body.transform.forward) / (2 * (float)Math.PI * radius) * 60;
			}
		}
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static Rigidbody Body(Transform t)
		{
			for (; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
			return null;
		}

		static GameObject Owner(Collider c) { Rigidbody body = Body(c.transform); return body == null ? c.gameObject : body.gameObject; }

		// Moves each rigidbody by its wheels' torque and its velocity, then tells each contact that begins.
		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody body in Engine.Active<Rigidbody>())
			{
				Vector3 forward = body.transform.forward;
				// Unlike Unity's physics, this stub has no gravity, friction or collision
				// response: speed changes only along the body's forward axis, from motor and brake
				// torque divided by wheel radius, and bodies pass through each other.
				float speed = Vector3.Dot(body.velocity, forward), push = 0, brake = 0;
				foreach (WheelCollider wheel in body.gameObject.Hierarchy().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<WheelCollider>()))
				{
					push += wheel.motorTorque / wheel.radius;
					brake += wheel.brakeTorque / wheel.radius;
				}
				float next = speed + push / body.mass * dt;
				if (brake > 0) next = Math.Max(0, next - brake / body.mass * dt);
				body.velocity = body.velocity + forward * (next - speed);
				if (body.constraints == RigidbodyConstraints.FreezePositionY) body.velocity.y = 0;
				body.transform.position = body.transform.position + body.velocity * dt;
			}
			List<BoxCollider> boxes = Engine.Active<BoxCollider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody bodyA = Body(a.transform), bodyB = Body(b.transform);
					if (bodyA == bodyB || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Enter(a, b);
					Enter(b, a);
				}
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void Enter(Collider self, Collider other)
		{
			GameObject target = Owner(self);
			if (!target.activeInHierarchy) return;
			var collision = new Collision { gameObject = Owner(other), contacts = new[] { new ContactPoint { otherCollider = other } } };
			foreach (Component c in target.components.ToList()) Engine.Send(c, "OnCollisionEnter", collision);
		}

		// The nearest box the ray enters within the distance; a box that holds the origin is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			direction = direction * (1 / direction.magnitude);
			foreach (BoxCollider box in Engine.Active<BoxCollider>())
			{
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				Vector3 bmin = box.min, bmax = box.max;
				float[] lo = { bmin.x, bmin.y, bmin.z }, hi = { bmax.x, bmax.y, bmax.z };
				float near = 0, far = distance;
				bool inside = true;
				for (int k = 0; k < 3 && near <= far; k++)
				{
					inside &= o[k] > lo[k] && o[k] < hi[k];
					if (d[k] == 0) { if (o[k] < lo[k] || o[k] > hi[k]) near = far + 1; continue; }
					float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far || near >= best) continue;
				best = near;
				hitInfo = new RaycastHit { transform = Owner(box).transform, point = origin + direction * near };
			}
			return best != float.MaxValue;
		}
	}
}
