// Stand-in for UnityEngine's Debug, Input, Screen and KeyCode: logs go to standard output, input is fed by the stand-in-only Input.PressKey.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Debug
	{
		public static void Log (object message) => Console.WriteLine (message ?? "Null");
		/// <summary>
		/// Warnings and errors print just like Log, with no level mark, unlike in Unity's console.
		/// </summary>
		public static void LogWarning (object message) => Log (message);
		public static void LogError (object message) => Log (message);
		public static void LogException (Exception e) {
			string at = e.StackTrace?.Split ('\n')[0].Trim ();
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + (at != null ? "\n  " + at : ""));
		}
		/// <summary>
		/// Draws nothing here.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		public static Vector3 mousePosition { get; set; }
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
		public static void PressKey (KeyCode key) => pressed.Add (key);
		internal static void NewFrame () {
			down.Clear ();
			down.UnionWith (pressed);
			pressed.Clear ();
		}
		internal static void Reset () {
			pressed.Clear ();
			down.Clear ();
			mousePosition = Vector3.zero;
		}
	}

	public class Screen
	{
		/// <summary>
		/// Unlike Unity's read-only Screen size, these can be set.
		/// </summary>
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}
}
