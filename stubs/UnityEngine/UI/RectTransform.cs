// Stand-in for UnityEngine's RectTransform: anchoredPosition is the local x and y (anchors and
// pivot taken as centred), sizeDelta a stored size.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Vector2 sizeDelta { get; set; }
	}
}
