/*
 * Sizes a speech bubble to its text once at Start, working in anchor units. Lines are estimated as
 * characters divided by charsPerLine, rounded up, and times bubbleHeightPerLine, with
 * minimumBubbleHeight as a floor. An optional fixed bottom part adds its share, then the sizable
 * container and mask either grow up from their bottom anchor or spread evenly around their middle.
 * When the floor applies, the text area is resized from textHeightPerLine instead.
 */
using UnityEngine;
using TMPro;

public class DynamicBubble : MonoBehaviour
{
	[SerializeField]
	private int charsPerLine;
	[SerializeField]
	private TextMeshProUGUI text;
	[SerializeField]
	private RectTransform textContainer;
	[SerializeField]
	private RectTransform sizableContainer;
	[SerializeField]
	private RectTransform sizableMask;
	[SerializeField]
	private RectTransform fixSizeBottomContainer;

	[SerializeField]
	private float bubbleHeightPerLine = 0.1f;
	[SerializeField]
	private float minimumBubbleHeight = 0.2f;
	[SerializeField]
	private float textHeightPerLine = 0.1f;

	[SerializeField]
	private bool expandFromBottom;

	private bool _tooSmall;

	private void Start()
	{
		// For example, 45 characters at 20 per line gives ceil(2.25) = 3 lines, and at 0.1 per
		// line a height of 0.3.
		var lineCount = Mathf.Ceil((float)text.text.Length / (float)charsPerLine);
		var height = bubbleHeightPerLine * lineCount;
		// A single line at 0.1 is below a 0.2 floor, so the container uses 0.2.
		_tooSmall = height < minimumBubbleHeight;
		var containerHeight = (_tooSmall ? minimumBubbleHeight : height);
		// The span and middle are read from the anchors before any of them change, so every later
		// step uses the original layout.
		float heightDif = sizableContainer.anchorMax.y - sizableContainer.anchorMin.y;
		float middle = (sizableContainer.anchorMin.y + sizableContainer.anchorMax.y) / 2f;
		float fixedDif = 0;

		//Adjust fix container
		if (fixSizeBottomContainer != null) {
			fixedDif = fixSizeBottomContainer.anchorMax.y;
			// The fixed part's anchor span is scaled by the container's span before being added.
			// For example, a span of 0.2 inside a container spanning 0.5 adds 0.1.
			containerHeight += (fixSizeBottomContainer.anchorMax.y - fixSizeBottomContainer.anchorMin.y) * heightDif;
			// heightScale is the new height as a multiple of the old span, and it shrinks the
			// fixed part's anchors to keep its share.
			float heightScale = containerHeight / heightDif;
			textContainer.anchorMin = new Vector2(textContainer.anchorMin.x, (fixedDif / heightScale) * (1 + (textContainer.anchorMin.y - fixedDif)));
			fixSizeBottomContainer.anchorMax = new Vector2(fixSizeBottomContainer.anchorMax.x, (fixedDif / heightScale));
		}
		//Adjust sizable container
		if (expandFromBottom)
		{
			sizableContainer.anchorMax = new Vector2(sizableContainer.anchorMax.x, sizableContainer.anchorMin.y + containerHeight);
			if(sizableMask != null)
			{
				sizableMask.anchorMax = new Vector2(sizableMask.anchorMax.x, sizableMask.anchorMin.y + containerHeight);
			}

		}
		else
		{
			// The container stays centred on its original middle. For example, a middle of 0.5 and
			// a height of 0.3 gives anchors from 0.35 to 0.65.
			sizableContainer.anchorMin = new Vector2(sizableContainer.anchorMin.x, middle - containerHeight / 2);
			sizableContainer.anchorMax = new Vector2(sizableContainer.anchorMax.x, middle + containerHeight / 2);
			if (sizableMask != null)
			{
				sizableMask.anchorMin = new Vector2(sizableMask.anchorMin.x, middle - containerHeight / 2);
				sizableMask.anchorMax = new Vector2(sizableMask.anchorMax.x, middle + containerHeight / 2);
			}
		}

		//Adjust the text container if everything is too small to be visible
		if (_tooSmall)
		{
			// The text area is resized separately here, centred on its own middle, because the
			// floor made the bubble taller than the lines need.
			height = textHeightPerLine * lineCount;
			middle = (textContainer.anchorMin.y + textContainer.anchorMax.y) / 2f;
			textContainer.anchorMin = new Vector2(textContainer.anchorMin.x, middle - height / 2);
			textContainer.anchorMax = new Vector2(textContainer.anchorMax.x, middle + height / 2);
		}
	}
}
