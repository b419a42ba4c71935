// Stand-in for UnityEngine.AI (NavMeshAgent, NavMesh, NavMeshHit, NavMeshPathStatus): the walkable ground is the
// top of each solid collider without a rigidbody (what a baked mesh covers); an agent walks straight to its
// destination at its speed.
namespace UnityEngine.AI
{
	public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

	public struct NavMeshHit
	{
		public Vector3 position { get; internal set; }
	}

	public static class NavMesh
	{
		// The nearest point on walkable ground within maxDistance (which shrinks to the nearest found so far); false when
		// there is none.
		public static bool SamplePosition (Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask) {
			hit = new NavMeshHit ();
			bool found = false;
			foreach (Collider c in Physics.OverlapSphere (sourcePosition, maxDistance)) {
				if (c.isTrigger || c.attachedRigidbody) continue;
				Bounds b = c.bounds;
				Vector3 p = new Vector3 (Mathf.Clamp (sourcePosition.x, b.min.x, b.max.x), b.max.y, Mathf.Clamp (sourcePosition.z, b.min.z, b.max.z));
				if (Vector3.Distance (p, sourcePosition) > maxDistance) continue;
				maxDistance = Vector3.Distance (p, sourcePosition);
				hit = new NavMeshHit { position = p };
				found = true;
			}
			return found;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float stoppingDistance { get; set; }
		public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;

		bool path, stopped;
		Vector3 dest;
		// Frame of the last update this agent ran; a gap means it was off, and turning an agent off drops its path.
		int lastFrame = -1;

		bool Active (string member) {
			if (isActiveAndEnabled) return true;
			Debug.LogError ("\"" + member + "\" can only be called on an active agent that has been placed on a NavMesh.");
			return false;
		}
		void Check () {
			if (lastFrame >= 0 && Time.frameCount - lastFrame > 1) path = stopped = false;
			lastFrame = Time.frameCount;
		}

		public bool SetDestination (Vector3 target) {
			if (!Active ("SetDestination")) return false;
			Check ();
			dest = target;
			path = true;
			return true;
		}
		public bool hasPath {
			get {
				if (!isActiveAndEnabled) return false;
				Check ();
				return path;
			}
		}
		public float remainingDistance => hasPath ? Vector3.Distance (transform.position, dest) : 0f;
		public bool isStopped {
			get => Active ("isStopped") && stopped;
			set { if (Active ("isStopped")) stopped = value; }
		}

		// Walks toward the destination, turning toward the way it goes; halts within stoppingDistance
		// (keeping its path) and drops the path on reaching the point itself.
		internal override void EngineUpdate (float dt) {
			Check ();
			if (!path || stopped || dt <= 0f) return;
			Vector3 pos = transform.position;
			if (stoppingDistance > 0f && Vector3.Distance (pos, dest) <= stoppingDistance) return;
			Vector3 next = Vector3.MoveTowards (pos, dest, System.Math.Max (0f, speed) * dt);
			transform.position = next;
			Vector3 flat = new Vector3 (dest.x - pos.x, 0f, dest.z - pos.z);
			if (flat.sqrMagnitude > 1e-8f)
				transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.LookRotation (flat), angularSpeed * dt);
			if (next.Equals (dest)) path = false;
		}
	}
}
