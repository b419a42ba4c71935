// Stand-in for UnityEngine's Random: one generator; int Range excludes max, float Range includes it.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random ();

		public static float value => (float)(rng.Next (0, 16777217) / 16777216.0);

		public static int Range (int min, int max) => max <= min ? min : rng.Next (min, max);
		public static float Range (float min, float max) => min + (max - min) * value;

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}
	}
}
