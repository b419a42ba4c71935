// Stand-in for UnityEngine's Vector3: a 3D vector with Unity's formulas (== approximate, Equals exact, Lerp clamped).
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// Hash values differ from Unity's, which combines the three field hashes with shifts and xor;
	/// vectors that Equals calls equal still hash alike.
	/// </summary>
	[Serializable]
	public struct Vector3 : IEquatable<Vector3>
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; z = 0f; }

		public static Vector3 zero => new Vector3 (0f, 0f, 0f);
		public static Vector3 one => new Vector3 (1f, 1f, 1f);
		public static Vector3 up => new Vector3 (0f, 1f, 0f);
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);
		public static Vector3 right => new Vector3 (1f, 0f, 0f);

		public float this[int i] {
			get { return i == 0 ? x : i == 1 ? y : i == 2 ? z : throw new IndexOutOfRangeException ("Invalid Vector3 index!"); }
			set { if (i == 0) x = value; else if (i == 1) y = value; else if (i == 2) z = value; else throw new IndexOutOfRangeException ("Invalid Vector3 index!"); }
		}

		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized { get { Vector3 v = this; v.Normalize (); return v; } }
		public void Normalize () {
			float m = magnitude;
			this = m > 1e-5f ? this / m : zero;
		}

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) =>
			new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Min (Vector3 a, Vector3 b) => new Vector3 (Math.Min (a.x, b.x), Math.Min (a.y, b.y), Math.Min (a.z, b.z));
		public static Vector3 Max (Vector3 a, Vector3 b) => new Vector3 (Math.Max (a.x, b.x), Math.Max (a.y, b.y), Math.Max (a.z, b.z));

		// Lerp clamps t; at t = 1 the float sum may differ from b in its last digit, as in Unity.
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01 (t);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDelta) {
			Vector3 d = target - current;
			float dist = d.magnitude;
			if (dist <= maxDelta || dist == 0f) return target;
			return current + d / dist * maxDelta;
		}

		// Angle in degrees between two directions, 0..180.
		public static float Angle (Vector3 from, Vector3 to) {
			float den = (float)Math.Sqrt (from.sqrMagnitude * to.sqrMagnitude);
			if (den < 1e-15f) return 0f;
			return (float)Math.Acos (Mathf.Clamp (Dot (from, to) / den, -1f, 1f)) * Mathf.Rad2Deg;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);

		public bool Equals (Vector3 o) => x.Equals (o.x) && y.Equals (o.y) && z.Equals (o.z);
		public override bool Equals (object o) => o is Vector3 v && Equals (v);
		public override int GetHashCode () => HashCode.Combine (x, y, z);
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}
}
