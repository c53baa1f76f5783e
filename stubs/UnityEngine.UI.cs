// Stand-in for UnityEngine.UI: plain holders of what the game's code sets, runs it without Unity.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}
	public class MaskableGraphic : Graphic { }
	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1;
	}
	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class Selectable : UIBehaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }
		public Transition transition { get; set; } = Transition.ColorTint;
		public Image image { get { return GetComponent<Image>(); } }
	}
	// A button comes with its Image, as Unity's menu makes it (the fill makes buttons from fields).
	[RequireComponent(typeof(Image))]
	public class Button : Selectable
	{
	}
	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		float v;
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		public float value { get { return v; } set { float n = Mathf.Clamp01(value); if (n != v) { v = n; onValueChanged.Invoke(v); } } }
	}
	public class Scrollbar : Selectable
	{
		float v;
		public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
	}
}
