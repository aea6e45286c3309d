// Stand-in for TMPro (TextMesh Pro): TMP_Text, TextMeshProUGUI and TextMeshPro hold their text, colours and font materials (no drawing).
using System.Globalization;
using System.Text;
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

		// Puts the numbers into "{0}" and "{1}"; "{0:2}" gives two decimals.
		public void SetText(string format, float arg0, float arg1)
		{
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < format.Length)
			{
				int close = format[i] == '{' ? format.IndexOf('}', i) : -1;
				if (close > i + 1)
				{
					string spec = format.Substring(i + 1, close - i - 1);
					string[] parts = spec.Split(':');
					int index;
					int decimals = 0;
					if (int.TryParse(parts[0], out index) && (index == 0 || index == 1)
						&& (parts.Length == 1 || (parts.Length == 2 && int.TryParse(parts[1], out decimals))))
					{
						float v = index == 0 ? arg0 : arg1;
						sb.Append(v.ToString("F" + decimals, CultureInfo.InvariantCulture));
						i = close + 1;
						continue;
					}
				}
				sb.Append(format[i]);
				i++;
			}
			text = sb.ToString();
		}
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
