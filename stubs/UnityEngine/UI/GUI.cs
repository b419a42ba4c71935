// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUILayout, GUIStyle, TextAnchor): labels
// are not drawn but added to GUI.Drawn (stand-in only), which the example's `show` clears, fills
// by sending OnGUI, and prints.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUI
	{
		public static readonly List<string> Drawn = new List<string>();
		public static Color color = Color.white;

		public static void Label(Rect position, string text, GUIStyle style) { Drawn.Add(text); }
	}

	public class GUILayout
	{
		public static void Label(string text) { GUI.Drawn.Add(text); }
	}
}
