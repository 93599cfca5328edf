// Stand-in for Unity's physics (no engine here): colliders with axis-aligned bounds, Rigidbody
// state, overlap queries, and OnTriggerEnter/Stay/Exit sent each fixed step where a trigger and a
// Rigidbody-carrying collider overlap. No forces, no collisions.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Vector3 ClosestPoint(Vector3 p)
		{
			Bounds b = bounds;
			return new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
		}
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			// as in the engine, a ray that starts inside a collider does not hit it
			if (bounds.Contains(ray.origin)) return false;
			if (!IntersectRay(bounds, ray, out float d) || d > maxDistance) return false;
			hitInfo.point = ray.origin + ray.direction.normalized * d;
			hitInfo.distance = d;
			hitInfo.collider = this;
			return true;
		}
		static bool IntersectRay(Bounds b, Ray ray, out float distance)
		{
			float tmin = 0f, tmax = float.MaxValue;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Mathf.Abs(d) < 1e-8f) { if (o < b.min[i] || o > b.max[i]) return false; continue; }
				float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
				tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
				if (tmin > tmax) return false;
			}
			distance = tmin;
			return true;
		}
		internal override void Deactivate() { Physics.Forget(this); }
		internal override void OnDestroyed() { Physics.Forget(this); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, Abs(transform.lossyScale))); } }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = BoxCollider.Abs(transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), Vector3.one * 2f * radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z)));
			}
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		public override Bounds bounds
		{
			get
			{
				Vector3 size = Vector3.one * 2f * radius;
				size[direction] = Mathf.Max(height, 2f * radius);
				return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, BoxCollider.Abs(transform.lossyScale)));
			}
		}
	}

	public class MeshCollider : Collider
	{
		public bool convex { get; set; }
		public Mesh sharedMesh { get; set; }
		public override Bounds bounds { get { return new Bounds(transform.position, BoxCollider.Abs(transform.lossyScale)); } }
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get { return true; } }
		public Vector3 velocity { get; private set; }
		public float height { get; set; } = 2f;
		public float radius { get; set; } = 0.5f;
		public Vector3 center { get; set; }
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), new Vector3(2 * radius, height, 2 * radius)); } }
		public CollisionFlags Move(Vector3 motion) { transform.position += motion; velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero; return CollisionFlags.None; }
		public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); return true; }
	}
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public bool detectCollisions { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
		public void Sleep() { }
		public void WakeUp() { }
	}

	public struct Ray
	{
		public Vector3 origin;
		Vector3 dir;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider?.transform; } }
		public Rigidbody rigidbody { get { return collider?.attachedRigidbody; } }
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public float distance;
		public Collider2D collider;
		public Transform transform { get { return collider?.transform; } }
	}
	public class Collider2D : Component { public bool enabled { get; set; } = true; }

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity) { return new RaycastHit2D(); }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> All()
		{
			return Host.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);
		}

		public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default, int layerMask = -1, QueryTriggerInteraction query = QueryTriggerInteraction.UseGlobal)
		{
			var box = new Bounds(center, halfExtents * 2f);
			return All().Where(c => c.bounds.Intersects(box) && (layerMask & (1 << c.gameObject.layer)) != 0).ToArray();
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1, QueryTriggerInteraction query = QueryTriggerInteraction.UseGlobal)
		{
			return All().Where(c => (c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius && (layerMask & (1 << c.gameObject.layer)) != 0).ToArray();
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			bool any = false;
			foreach (var c in All())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out var h, maxDistance) && h.distance < hitInfo.distance) { hitInfo = h; any = true; }
			return any;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = -1) { return Raycast(origin, direction, out _, maxDistance, layerMask); }

		internal static void Forget(Collider c)
		{
			touching.RemoveWhere(p => p.Item1 == (object)c || p.Item2 == (object)c);
		}

		/// <summary>One fixed step of trigger detection.</summary>
		internal static void Step()
		{
			var all = All().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
					if (a.bounds.Intersects(b.bounds)) now.Add(Key(a, b));
				}
			foreach (var pair in now)
				Send(pair.Item1, pair.Item2, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				Send(pair.Item1, pair.Item2, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}
		static (Collider, Collider) Key(Collider a, Collider b) { return a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a); }

		static void Send(Collider a, Collider b, string message)
		{
			Notify(a, b, message);
			Notify(b, a, message);
		}
		static void Notify(Collider self, Collider other, string message)
		{
			if (self.destroyed || other.destroyed) return;
			var targets = new List<GameObject> { self.gameObject };
			var rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
			foreach (var go in targets)
				foreach (var mb in go.GetComponents<MonoBehaviour>())
					if (mb.isActiveAndEnabled || message == "OnTriggerExit") Host.Call(mb, message, other);
		}
		internal static void Reset() { touching.Clear(); }
	}
}
