// Stand-in for UnityEngine's Collider family (Box, Sphere, Capsule, Mesh): each is seen by physics as the
// world axis-aligned box enclosing its shape.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody> ();

		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal virtual Vector3 LocalSize => Vector3.one;
		internal virtual bool Round => false;

		public Bounds bounds {
			get {
				Vector3 scale = transform.localScale;
				for (Transform p = transform.parent; p != null; p = p.parent) scale = Vector3.Scale (scale, p.localScale);
				scale = new Vector3 (System.Math.Abs (scale.x), System.Math.Abs (scale.y), System.Math.Abs (scale.z));
				Quaternion rot = transform.rotation;
				Vector3 c = transform.position + rot * Vector3.Scale (LocalCenter, scale);
				Vector3 e = Vector3.Scale (LocalSize, scale) * 0.5f;
				if (Round) {
					float r = System.Math.Max (e.x, System.Math.Max (e.y, e.z));
					return new Bounds (c, new Vector3 (r, r, r) * 2f);
				}
				// Extents of the rotated box along the world axes.
				Vector3 ax = rot * new Vector3 (e.x, 0f, 0f), ay = rot * new Vector3 (0f, e.y, 0f), az = rot * new Vector3 (0f, 0f, e.z);
				Vector3 w = new Vector3 (
					System.Math.Abs (ax.x) + System.Math.Abs (ay.x) + System.Math.Abs (az.x),
					System.Math.Abs (ax.y) + System.Math.Abs (ay.y) + System.Math.Abs (az.y),
					System.Math.Abs (ax.z) + System.Math.Abs (ay.z) + System.Math.Abs (az.z));
				return new Bounds (c, w * 2f);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => size;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => Vector3.one * (radius * 2f);
		internal override bool Round => true;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize {
			get {
				Vector3 s = Vector3.one * (radius * 2f);
				s[direction] = System.Math.Max (height, radius * 2f);
				return s;
			}
		}
	}

	// A mesh collider stands in as the unit box around its object, scaled with it.
	public class MeshCollider : Collider
	{
		/// <summary>
		/// Here convex is only a stored flag that leaves the box unchanged, whereas in Unity it
		/// makes the collider use the convex hull of its mesh.
		/// </summary>
		public bool convex { get; set; }
	}
}
