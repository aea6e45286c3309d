/*
 * Lays out a window's content and action areas by moving their vertical anchors. When the
 * descriptor asks to maximize, the content is stretched down to the bottom edge. Otherwise the two
 * areas meet at a separator ratio and are pushed apart by half the spacing each.
 */
using Com.ElroRia.CasualUI;
using UnityEngine;

public class ContentHandlerHorizontalOverdrawActions : ContentHandler
{
    public override void RecalculateActions(WindowDesc descriptor)
    {
        if (contentArea != null && contentContainer != null && actionsContainer != null)
        {
            if (descriptor.MaximizeContentAreaIfPossible)
            {
                if (ResizeContent)
                {
                    contentContainer.anchorMin = new Vector2(0, 0);
                }
            }
            else
            {
                float contBottom;
                float actTop;
                if (ResizeContent)
                {
                    // For the separator ratio, a ratio the descriptor reports as changed wins over
                    // the stored default; when the handler is oriented, the per-orientation ratio
                    // is used.
                    float both = (IsOriented
                        ? (descriptor.ActionsSizeRatioChangedFromOrientation(Orientation))
                          ? descriptor.GetActionsSizeRatioFromOrientation(Orientation)
                          : _contentAndActionsSeparatorPos
                        : (descriptor.ActionsSizeRatioChanged()
                            ? descriptor.GetActionsSizeRatio()
                            : _contentAndActionsSeparatorPos));
                    contBottom = actTop = both;
                }
                else
                {
                    contBottom = contentContainer.anchorMin.y;
                    actTop = actionsContainer.anchorMax.y;
                }
                // Example: a separator of 0.3 with spacing 0.02 gives a content bottom of 0.31 and
                // an actions top of 0.29.
                contentContainer.anchorMin = new Vector2(0, contBottom + descriptor.ContentAndActionsSpacing * 0.5f);
                actionsContainer.anchorMax = new Vector2(1,  actTop - descriptor.ContentAndActionsSpacing * 0.5f);
            }

            // Zeroed so both rectangles match their anchors exactly.
            contentContainer.sizeDelta = new Vector2(0, 0);
            actionsContainer.sizeDelta = new Vector2(0, 0);
        }
    }
}
