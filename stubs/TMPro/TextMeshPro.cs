// Stand-in for TMPro (TextMesh Pro): TMP_Text, TextMeshProUGUI and TextMeshPro hold their text, colours and font materials (no drawing).
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : Graphic
	{
		string m_text = "";

		public string text
		{
			get { return m_text; }
			set { m_text = value ?? ""; }
		}

		public Material fontMaterial { get; set; }

		public Material fontSharedMaterial { get; set; }

		public Color outlineColor { get; set; }

		public Color underlayColor { get; set; }

		// Puts the numbers into "{0}" and "{1}".
		public void SetText(string format, float arg0, float arg1)
		{
			text = string.Format(CultureInfo.InvariantCulture, format, arg0, arg1);
		}
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
