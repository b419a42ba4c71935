// Stand-in for UnityEngine's Rect: x, y, width, height (GUI and sprite rectangles).
namespace UnityEngine
{
	[System.Serializable]
	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
