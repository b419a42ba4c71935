// Stand-in for UnityEngine's Physics: ray casts and sphere overlaps against collider boxes, and the fixed step
// (Simulate) that moves rigidbodies and sends OnTrigger*/OnCollision* messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int AllLayers = -1;
		public static Vector3 gravity { get; set; } = new Vector3 (0f, -9.81f, 0f);

		// Enabled colliders on active objects, and the rigidbody each is attached to (or null).
		static void Live (List<Collider> cols, List<Rigidbody> owners, List<Rigidbody> bodies) {
			foreach (GameObject root in Engine.RootObjects) {
				if (root == null || !root.activeInHierarchy) continue;
				foreach (Collider c in root.GetComponentsInChildren<Collider> ()) {
					if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
					cols.Add (c);
					owners?.Add (c.attachedRigidbody);
				}
				if (bodies != null)
					foreach (Rigidbody b in root.GetComponentsInChildren<Rigidbody> ())
						if (b.gameObject.activeInHierarchy) bodies.Add (b);
			}
		}

		static bool InMask (Collider c, int mask) => (mask & (1 << c.gameObject.layer)) != 0;

		// Slab test; a ray that starts inside a box does not hit it.
		static bool Cast (Bounds b, Vector3 o, Vector3 d, out float dist) {
			float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
			dist = 0f;
			for (int i = 0; i < 3; i++) {
				if (System.Math.Abs (d[i]) < 1e-12f) {
					if (o[i] < b.min[i] || o[i] > b.max[i]) return false;
					continue;
				}
				float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tin) tin = t1;
				if (t2 < tout) tout = t2;
			}
			if (tin > tout || tin < 0f) return false;
			dist = tin;
			return true;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			var cols = new List<Collider> ();
			Live (cols, null, null);
			bool found = false;
			foreach (Collider c in cols) {
				if (!InMask (c, layerMask) || !Cast (c.bounds, origin, d, out float t) || t > maxDistance) continue;
				if (found && t >= hitInfo.distance) continue;
				found = true;
				hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
			}
			return found;
		}
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
			Raycast (ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask = AllLayers) {
			var cols = new List<Collider> ();
			Live (cols, null, null);
			return cols.FindAll (c => {
				if (!InMask (c, layerMask)) return false;
				Bounds b = c.bounds;
				Vector3 p = Vector3.Max (b.min, Vector3.Min (b.max, position));
				return (p - position).sqrMagnitude <= radius * radius;
			}).ToArray ();
		}

		// Pairs touching after the last step, and whether each was a trigger contact.
		static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool> ();

		internal static void Simulate (float dt) {
			var cols = new List<Collider> ();
			var owners = new List<Rigidbody> ();
			var bodies = new List<Rigidbody> ();
			Live (cols, owners, bodies);
			foreach (Rigidbody b in bodies)
				if (!b.isKinematic) b.Step (dt, cols, owners);

			var now = new Dictionary<(Collider, Collider), bool> ();
			var events = new List<(Collider, Collider, string)> ();
			for (int i = 0; i < cols.Count; i++) {
				Bounds bi = cols[i].bounds;
				for (int j = i + 1; j < cols.Count; j++) {
					Rigidbody ri = owners[i], rj = owners[j];
					if ((ri == null && rj == null) || (ri != null && ri == rj)) continue;
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					// Solid contacts need a body that physics moves; they count when touching within a contact margin.
					if (!trigger && (ri == null || ri.isKinematic) && (rj == null || rj.isKinematic)) continue;
					if (!bi.Overlaps (cols[j].bounds, trigger ? 0f : 0.01f)) continue;
					var key = (cols[i], cols[j]);
					now[key] = trigger;
					bool was = touching.TryGetValue (key, out bool wasTrigger) && wasTrigger == trigger;
					if (trigger) events.Add ((cols[i], cols[j], was ? "OnTriggerStay" : "OnTriggerEnter"));
					else if (!was) events.Add ((cols[i], cols[j], "OnCollisionEnter"));
				}
			}
			// A pair that stopped touching sends Exit; one whose collider is gone, disabled or inactive is just forgotten.
			var live = new HashSet<Collider> (cols);
			foreach (var kv in touching)
				if (!now.TryGetValue (kv.Key, out bool t) || t != kv.Value)
					if (live.Contains (kv.Key.Item1) && live.Contains (kv.Key.Item2))
						events.Add ((kv.Key.Item1, kv.Key.Item2, kv.Value ? "OnTriggerExit" : "OnCollisionExit"));
			touching = now;
			foreach (var (a, b, msg) in events) {
				Send (a, b, msg);
				Send (b, a, msg);
			}
		}

		// To the collider's object and, when it differs, its rigidbody's object.
		static void Send (Collider to, Collider other, string msg) {
			if (to == null || other == null) return;
			object arg = msg.StartsWith ("OnCollision") ? new Collision (other) : other;
			GameObject go = to.gameObject;
			go.SendMessageInternal (msg, arg);
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != go) rb.gameObject.SendMessageInternal (msg, arg);
		}
	}
}
