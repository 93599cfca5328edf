// Stand-in for Unity's physics (no engine here): colliders with axis-aligned bounds, Rigidbody
// state, overlap queries, and OnTriggerEnter/Stay/Exit sent each fixed step where a trigger and a
// Rigidbody-carrying collider overlap. No forces, no collisions.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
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

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }
	}

	public struct Ray
	{
		public Vector3 origin;
		Vector3 dir;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public float distance;
		public Collider2D collider;
	}
	public class Collider2D : Component { }

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity) { return new RaycastHit2D(); }
	}

	public static class Physics
	{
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
