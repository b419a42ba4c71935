// Stand-in for UnityEngine's Mathf: float math helpers with Unity's formulas.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public const float Infinity = float.PositiveInfinity;
		public static readonly float Epsilon = float.Epsilon;

		public static float Sin (float f) => (float)Math.Sin (f);
		public static float Tan (float f) => (float)Math.Tan (f);
		public static float Abs (float f) => Math.Abs (f);
		public static float Max (float a, float b) => a > b ? a : b;
		public static int Max (int a, int b) => a > b ? a : b;
		public static int Min (int a, int b) => a < b ? a : b;
		public static float Sign (float f) => f >= 0f ? 1f : -1f;
		public static float Floor (float f) => (float)Math.Floor (f);
		public static int FloorToInt (float f) => (int)Math.Floor (f);

		public static float Clamp (float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp (int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01 (float v) => v < 0f ? 0f : v > 1f ? 1f : v;

		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);
		public static float MoveTowards (float current, float target, float maxDelta) =>
			Math.Abs (target - current) <= maxDelta ? target : current + Sign (target - current) * maxDelta;

		public static float Repeat (float t, float length) => Clamp (t - Floor (t / length) * length, 0f, length);
		public static float PingPong (float t, float length) => length - Abs (Repeat (t, length * 2f) - length);
		public static float DeltaAngle (float current, float target) {
			float d = Repeat (target - current, 360f);
			return d > 180f ? d - 360f : d;
		}
	}
}
