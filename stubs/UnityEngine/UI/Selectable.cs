// Stand-in for UnityEngine.UI's controls: Selectable, Button, Slider and Dropdown. The example's
// click reaches a button's onClick only while the button is active, enabled and interactable.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Selectable : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
		public Graphic targetGraphic { get; set; }
		public Image image
		{
			// When targetGraphic is not an Image, this stub falls back to the object's own Image
			// component. Unity returns targetGraphic as Image only, which gives null in that case.
			get { Image i = targetGraphic as Image; return i != null ? i : GetComponent<Image>(); }
			set { targetGraphic = value; }
		}
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent {}
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> {}
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		float min, max = 1, current;

		public float minValue { get { return min; } set { min = value; Set(current); } }
		public float maxValue { get { return max; } set { max = value; Set(current); } }
		public virtual float value { get { return current; } set { Set(value); } }

		void Set(float v)
		{
			v = Mathf.Clamp(v, min, max);
			if (v == current) return;
			current = v;
			onValueChanged.Invoke(v);
		}
	}

	public class Dropdown : Selectable
	{
		[Serializable] public class OptionData
		{
			public string text;
			public OptionData(string text) { this.text = text; }
		}
		[Serializable] public class DropdownEvent : UnityEvent<int> {}
		public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
		public List<OptionData> options { get; set; } = new List<OptionData>();
		int current;

		public int value
		{
			get { return current; }
			set
			{
				int v = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}
