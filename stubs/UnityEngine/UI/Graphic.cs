// Stand-in for UnityEngine.UI's graphics: Graphic (colour), Text, Image and RawImage, state only.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour
	{
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public virtual Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public virtual string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		Sprite overridden;
		float fill = 1;
		public Sprite sprite { get; set; }
		public Sprite overrideSprite
		{
			get { return overridden != null ? overridden : sprite; }
			set { overridden = value; }
		}
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

		// Sizes the RectTransform to the shown sprite's pixel size.
		public virtual void SetNativeSize()
		{
			Sprite s = overrideSprite;
			RectTransform rt = rectTransform;
			if (s != null && rt != null) rt.sizeDelta = new Vector2(s.rect.width, s.rect.height);
		}
	}

	public class RawImage : Graphic {}
}
