// Stand-in for UnityEngine's Quaternion: unit quaternion rotations; Euler angles in Unity's order (Z, then X, then Y), degrees.
using System;
using System.Globalization;

namespace UnityEngine
{
	[Serializable]
	public struct Quaternion : IEquatable<Quaternion>
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion (0f, 0f, 0f, 1f);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		// v' = v + 2w(q x v) + 2 q x (q x v) with q the vector part.
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2f;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static bool operator == (Quaternion a, Quaternion b) => Dot (a, b) > 0.999999f;
		public static bool operator != (Quaternion a, Quaternion b) => !(a == b);

		public static float Dot (Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			axis = axis.normalized;
			double h = angle * Mathf.Deg2Rad * 0.5;
			float s = (float)Math.Sin (h);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (h));
		}

		public static Quaternion Euler (float x, float y, float z) =>
			AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		public static Quaternion Euler (Vector3 e) => Euler (e.x, e.y, e.z);

		public Vector3 eulerAngles {
			get {
				// Rotation matrix terms of R = Ry * Rx * Rz.
				float m12 = 2f * (y * z - w * x), m02 = 2f * (x * z + w * y), m22 = 1f - 2f * (x * x + y * y);
				float m10 = 2f * (x * y + w * z), m11 = 1f - 2f * (x * x + z * z);
				float m00 = 1f - 2f * (y * y + z * z), m20 = 2f * (x * z - w * y);
				float cx = (float)Math.Sqrt (m10 * m10 + m11 * m11), ey, ez;
				float ex = (float)Math.Atan2 (-m12, cx);
				if (cx > 1e-4f) {
					ey = (float)Math.Atan2 (m02, m22);
					ez = (float)Math.Atan2 (m10, m11);
				} else {
					ey = (float)Math.Atan2 (-m20, m00);
					ez = 0f;
				}
				return new Vector3 (Wrap (ex * Mathf.Rad2Deg), Wrap (ey * Mathf.Rad2Deg), Wrap (ez * Mathf.Rad2Deg));
			}
			set { this = Euler (value); }
		}
		static float Wrap (float a) {
			a %= 360f;
			if (a < 0f) a += 360f;
			return a >= 360f ? 0f : a + 0f;
		}

		public static Quaternion Inverse (Quaternion q) {
			float n = Dot (q, q);
			return n > 0f ? new Quaternion (-q.x / n, -q.y / n, -q.z / n, q.w / n) : q;
		}
		public static Quaternion Normalize (Quaternion q) {
			float m = (float)Math.Sqrt (Dot (q, q));
			return m < Mathf.Epsilon ? identity : new Quaternion (q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static float Angle (Quaternion a, Quaternion b) {
			float d = Math.Min (Math.Abs (Dot (a, b)), 1f);
			return d > 0.999999f ? 0f : (float)Math.Acos (d) * 2f * Mathf.Rad2Deg;
		}

		// Rotation whose forward (+Z) is along forward, with up as close to upwards as it can be.
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) { Debug.Log ("Look rotation viewing vector is zero"); return identity; }
			Vector3 r = Vector3.Cross (upwards, f);
			if (r.sqrMagnitude < 1e-12f) return FromToRotation (Vector3.forward, f);
			r = r.normalized;
			Vector3 u = Vector3.Cross (f, r);
			return FromAxes (r, u, f);
		}
		public static Quaternion LookRotation (Vector3 forward) => LookRotation (forward, Vector3.up);

		// Columns of the rotation matrix to a quaternion.
		static Quaternion FromAxes (Vector3 c0, Vector3 c1, Vector3 c2) {
			float m00 = c0.x, m10 = c0.y, m20 = c0.z, m01 = c1.x, m11 = c1.y, m21 = c1.z, m02 = c2.x, m12 = c2.y, m22 = c2.z;
			float tr = m00 + m11 + m22;
			Quaternion q;
			if (tr > 0f) {
				float s = (float)Math.Sqrt (tr + 1f) * 2f;
				q = new Quaternion ((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
			} else if (m00 > m11 && m00 > m22) {
				float s = (float)Math.Sqrt (1f + m00 - m11 - m22) * 2f;
				q = new Quaternion (0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			} else if (m11 > m22) {
				float s = (float)Math.Sqrt (1f + m11 - m00 - m22) * 2f;
				q = new Quaternion ((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
			} else {
				float s = (float)Math.Sqrt (1f + m22 - m00 - m11) * 2f;
				q = new Quaternion ((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
			}
			return Normalize (q);
		}

		public static Quaternion FromToRotation (Vector3 from, Vector3 to) {
			Vector3 a = from.normalized, b = to.normalized;
			Vector3 axis = Vector3.Cross (a, b);
			if (axis.sqrMagnitude < 1e-12f) {
				if (Vector3.Dot (a, b) > 0f) return identity;
				axis = Vector3.Cross (a, Vector3.right);
				if (axis.sqrMagnitude < 1e-12f) axis = Vector3.Cross (a, Vector3.up);
				return AngleAxis (180f, axis);
			}
			return AngleAxis (Vector3.Angle (a, b), axis);
		}

		static Quaternion SlerpUnclamped (Quaternion a, Quaternion b, float t) {
			float d = Dot (a, b);
			if (d < 0f) { d = -d; b = new Quaternion (-b.x, -b.y, -b.z, -b.w); }
			float wa, wb;
			if (d > 0.9995f) { wa = 1f - t; wb = t; }
			else {
				double th = Math.Acos (d), sn = Math.Sin (th);
				wa = (float)(Math.Sin ((1 - t) * th) / sn);
				wb = (float)(Math.Sin (t * th) / sn);
			}
			return Normalize (new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => SlerpUnclamped (a, b, Mathf.Clamp01 (t));

		// Normalized component lerp along the shorter way.
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			if (Dot (a, b) < 0f) b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			return Normalize (new Quaternion (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) {
			float angle = Angle (from, to);
			if (angle == 0f) return to;
			return SlerpUnclamped (from, to, Math.Min (1f, maxDegreesDelta / angle));
		}

		public bool Equals (Quaternion o) => x.Equals (o.x) && y.Equals (o.y) && z.Equals (o.z) && w.Equals (o.w);
		public override bool Equals (object o) => o is Quaternion q && Equals (q);
		public override int GetHashCode () => HashCode.Combine (x, y, z, w);
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
	}
}
