// Stand-in for TextMesh Pro (TMPro): plain holders of what the game's code sets, runs it without Unity.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { TopLeft = 257, Top = 258, Left = 513, Center = 514, Right = 516, Justified = 520 }
	public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64 }

	/// <summary>
	/// Only stores what is set; unlike TextMesh Pro, nothing is laid out or drawn here, and
	/// auto-sizing never changes fontSize.
	/// </summary>
	public class TMP_Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public float fontSize { get; set; } = 36;
		public bool enableAutoSizing { get; set; }
		public FontStyles fontStyle { get; set; }
		public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
	}
	public class TextMeshProUGUI : TMP_Text { }
	public class TextMeshPro : TMP_Text { }

	public class TMP_Dropdown : Selectable
	{
		public class OptionData { public string text; public OptionData(string text) { this.text = text; } }
		public class DropdownEvent : UnityEvent<int> { }
		int v;
		public List<OptionData> options { get; set; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
		public int value
		{
			get { return v; }
			set { int n = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1); if (n != v) { v = n; onValueChanged.Invoke(v); } }
		}
		public void AddOptions(List<string> options) { this.options.AddRange(options.Select(o => new OptionData(o))); }
		public void ClearOptions() { options.Clear(); v = 0; }
	}
}
