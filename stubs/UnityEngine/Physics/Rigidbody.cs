// Stand-in for UnityEngine's Rigidbody, ForceMode and Collision: a point mass that Physics.Simulate moves
// each fixed step; forces wait for the next step and act for that step only.
namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public float drag { get; set; }

		// Pending change of velocity, split by what mass and the step length do to it.
		Vector3 force, accel, impulse, dv;

		public void AddForce (Vector3 f, ForceMode mode = ForceMode.Force) {
			if (isKinematic) return;
			switch (mode) {
				case ForceMode.Force: force += f; break;
				case ForceMode.Acceleration: accel += f; break;
				case ForceMode.Impulse: impulse += f; break;
				default: dv += f; break;
			}
		}

		// Falls off linearly to nothing at radius; upwardsModifier lowers the apparent centre of the blast.
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force) {
			Vector3 p = transform.position;
			float dist = Vector3.Distance (p, explosionPosition);
			if (explosionRadius > 0f && dist > explosionRadius) return;
			Vector3 dir = p - (explosionPosition - Vector3.up * upwardsModifier);
			dir = dir == Vector3.zero ? Vector3.up : dir.normalized;
			AddForce (dir * (explosionForce * (explosionRadius > 0f ? 1f - dist / explosionRadius : 1f)), mode);
		}

		// Integrates one step and moves the body axis by axis, stopping each axis at the first solid collider
		// it would enter (the body's own colliders are those whose attachedRigidbody is this).
		internal void Step (float dt, System.Collections.Generic.List<Collider> cols, System.Collections.Generic.List<Rigidbody> owners) {
			Vector3 v = velocity;
			if (useGravity) v += Physics.gravity * dt;
			float m = mass > 0f ? mass : 1f;
			v += (force / m + accel) * dt + impulse / m + dv;
			force = accel = impulse = dv = Vector3.zero;
			v *= Mathf.Clamp01 (1f - drag * dt);
			var mine = new System.Collections.Generic.List<Bounds> ();
			var others = new System.Collections.Generic.List<Bounds> ();
			for (int i = 0; i < cols.Count; i++) {
				if (cols[i].isTrigger) continue;
				if (owners[i] == this) mine.Add (cols[i].bounds); else others.Add (cols[i].bounds);
			}
			Vector3 move = v * dt, off = Vector3.zero;
			for (int a = 0; a < 3; a++) {
				float d = move[a];
				if (d == 0f) continue;
				bool blocked = false;
				foreach (Bounds b0 in mine) {
					Bounds b = b0;
					b.center += off;
					foreach (Bounds o in others) {
						if (!Across (b, o, a)) continue;
						float gap = d > 0f ? o.min[a] - b.max[a] : b.min[a] - o.max[a];
						if (gap < -1e-3f || gap >= System.Math.Abs (d)) continue;
						d = d > 0f ? System.Math.Max (gap, 0f) : -System.Math.Max (gap, 0f);
						blocked = true;
					}
				}
				off[a] += d;
				if (blocked) v[a] = 0f;
			}
			velocity = v;
			if (!off.Equals (Vector3.zero)) transform.position += off;
		}

		// Whether two boxes overlap on both axes other than a (touching does not count).
		static bool Across (Bounds b, Bounds o, int a) {
			for (int i = 0; i < 3; i++)
				if (i != a && System.Math.Abs (b.center[i] - o.center[i]) >= b.extents[i] + o.extents[i] - 1e-4f) return false;
			return true;
		}
	}

	public class Collision
	{
		internal Collision (Collider c) { collider = c; rigidbody = c.attachedRigidbody; }
		public Collider collider { get; }
		public Rigidbody rigidbody { get; }
		public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
	}
}
