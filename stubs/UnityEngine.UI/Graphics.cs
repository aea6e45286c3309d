// Stand-in for UnityEngine.UI (Unity UI): Graphic, Image, Text and GraphicRaycaster as plain state (no drawing).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		Color m_color = Color.white;

		public Color color
		{
			get { return m_color; }
			set { m_color = value; }
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Graphic
	{
		string m_text = "";

		public string text
		{
			get { return m_text; }
			set { m_text = value ?? ""; }
		}
	}

	public class GraphicRaycaster : UIBehaviour
	{
	}
}
