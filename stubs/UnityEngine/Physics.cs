// Stand-in for UnityEngine physics: colliders, Rigidbody, CharacterController, collision data and the Physics queries.
// Nothing is simulated: bodies hold the velocity scripts set, a controller's Move shifts its transform, and the host delivers
// trigger, collision and controller-hit messages (Host.TriggerEnter, CollisionEnter, ControllerHit) as the engine would.
namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	[System.Flags]
	public enum CollisionFlags { None = 0, CollidedBelow = 4 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			return CollisionFlags.None;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.VelocityChange: velocity += force; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				default: velocity += force / mass * Time.fixedDeltaTime; break;
			}
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	public class ControllerColliderHit
	{
		readonly GameObject other;
		public ControllerColliderHit(CharacterController controller, GameObject other)
		{
			this.controller = controller;
			this.other = other;
			collider = other.collider ?? other.AddComponent<BoxCollider>();
		}
		public CharacterController controller { get; }
		public GameObject gameObject { get { return other; } }
		public Collider collider { get; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics
	{
		// No physics world: pairs are not tracked, since the host decides which contacts it delivers.
		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { }
		// Rays are tested against each enabled collider as the engine's default unit box (size 1, centred on its object).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity)
		{
			hit = default(RaycastHit);
			Vector3 dir = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!c.enabled) continue;
				Transform t = c.transform;
				Vector3 o = t.InverseTransformPoint(origin), d = t.InverseTransformPoint(origin + dir) - o;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
					if (Mathf.Abs(di) < 1e-9f) { miss = oi < -0.5f || oi > 0.5f; continue; }
					float a = (-0.5f - oi) / di, b = (0.5f - oi) / di;
					if (a > b) { float s = a; a = b; b = s; }
					if (a > near) { near = a; axis = i; }
					far = Mathf.Min(far, b);
					miss = near > far;
				}
				if (miss || axis < 0 || near < 0 || near > best) continue;
				float sign = (axis == 0 ? d.x : axis == 1 ? d.y : d.z) > 0 ? -1f : 1f;
				Vector3 local = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
				best = near;
				found = true;
				hit.point = origin + dir * near;
				hit.normal = (t.rotation * local).normalized;
			}
			return found;
		}
	}
}
