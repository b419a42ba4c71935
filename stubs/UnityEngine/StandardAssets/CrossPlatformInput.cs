// Stand-in for Standard Assets' CrossPlatformInputManager: virtual buttons and axes that the
// example's input sets. SetButtonDown makes GetButtonDown true during the next frame; an axis keeps
// the last value set (0 if never set).
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, int> pressedFrame = new Dictionary<string, int>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetButtonDown(string name) { pressedFrame[name] = Time.frameCount; }
		public static void SetAxis(string name, float value) { axes[name] = value; }

		public static bool GetButtonDown(string name)
		{
			int f;
			return pressedFrame.TryGetValue(name, out f) && f == Time.frameCount - 1;
		}
		public static float GetAxisRaw(string name)
		{
			float v;
			return axes.TryGetValue(name, out v) ? v : 0;
		}

		internal static void Reset() { pressedFrame.Clear(); axes.Clear(); }
	}
}
