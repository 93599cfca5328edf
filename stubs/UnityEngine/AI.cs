// Stand-in for Unity's navigation (no engine here, no navmesh): an agent walks its transform in a
// straight line toward its destination at its speed each frame, facing the way it moves; links and
// obstacles only keep their settings.
using System;

namespace UnityEngine.AI
{
	public struct OffMeshLinkData
	{
		public bool valid { get; internal set; }
		public Vector3 endPos { get; internal set; }
	}

	public sealed class NavMeshAgent : MonoBehaviour
	{
		Vector3 target;
		bool pathSet;

		public float speed { get; set; } = 3.5f;
		public float stoppingDistance { get; set; }
		public float baseOffset { get; set; }
		public int avoidancePriority { get; set; } = 50;
		public int areaMask { get; set; } = -1;
		public bool isStopped { get; set; }
		public bool updateRotation { get; set; } = true;
		public Vector3 velocity { get; set; }
		public bool isOnOffMeshLink { get { return false; } }
		public OffMeshLinkData currentOffMeshLinkData { get { return new OffMeshLinkData(); } }

		public float remainingDistance
		{
			get
			{
				if (!isActiveAndEnabled) { Debug.LogError("\"GetRemainingDistance\" can only be called on an active agent that has been placed on a NavMesh."); return float.PositiveInfinity; }
				return pathSet ? Vector3.Distance(transform.position, target) : 0f;
			}
		}

		public bool SetDestination(Vector3 target)
		{
			if (!isActiveAndEnabled) { Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh."); return false; }
			this.target = target;
			pathSet = true;
			return true;
		}
		public void ResetPath() { pathSet = false; velocity = Vector3.zero; }
		public void CompleteOffMeshLink() { }

		void Update()
		{
			if (!pathSet || isStopped) { velocity = Vector3.zero; return; }
			Vector3 pos = transform.position, to = target - pos;
			float dist = to.magnitude;
			float step = Mathf.Min(speed * Time.deltaTime, dist - stoppingDistance);
			if (step <= 0f || dist <= 0f) { velocity = Vector3.zero; return; }
			Vector3 dir = to / dist;
			transform.position = pos + dir * step;
			velocity = Time.deltaTime > 0f ? dir * (step / Time.deltaTime) : Vector3.zero;
			var flat = new Vector3(dir.x, 0f, dir.z);
			if (updateRotation && flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
		}

		internal override void OnEnabled() { ResetPath(); base.OnEnabled(); }
		internal override void OnDisabled() { ResetPath(); base.OnDisabled(); }
	}

	public sealed class NavMeshObstacle : Behaviour
	{
	}

	public class NavMeshLink : MonoBehaviour
	{
		public void UpdateLink() { }
	}
}
