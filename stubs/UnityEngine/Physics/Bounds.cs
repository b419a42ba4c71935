// Stand-in for UnityEngine's Bounds: an axis-aligned box (center and extents).
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size => extents * 2f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		// Overlap with a margin: touching within margin counts.
		internal bool Overlaps (Bounds o, float margin) {
			for (int i = 0; i < 3; i++)
				if (System.Math.Abs (center[i] - o.center[i]) > extents[i] + o.extents[i] + margin) return false;
			return true;
		}
	}
}
