// Stand-in for UnityEngine.UI (Unity UI): ScrollRect, LayoutElement and AspectRatioFitter as plain state (no layout pass).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	// Scroll settings and position; nothing moves the content here.
	public class ScrollRect : UIBehaviour
	{
		public RectTransform content { get; set; }

		public bool horizontal { get; set; } = true;

		public bool vertical { get; set; } = true;

		public Vector2 normalizedPosition { get; set; }

		public float horizontalNormalizedPosition
		{
			get { return normalizedPosition.x; }
			set { normalizedPosition = new Vector2(value, normalizedPosition.y); }
		}
	}

	public class LayoutElement : UIBehaviour
	{
		public float minWidth { get; set; } = -1f;

		public float preferredHeight { get; set; } = -1f;
	}

	public class AspectRatioFitter : UIBehaviour
	{
		public enum AspectMode
		{
			None,
			WidthControlsHeight,
			HeightControlsWidth
		}

		public AspectMode aspectMode { get; set; }

		public float aspectRatio { get; set; } = 1f;
	}
}
