// Stand-in for UnityEngine's Ray and RaycastHit: a half line (direction normalized) and what a cast hit.
namespace UnityEngine
{
	public struct Ray
	{
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 origin { get; }
		public Vector3 direction { get; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}
}
