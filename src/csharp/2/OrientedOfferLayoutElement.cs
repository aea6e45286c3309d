/*
 * Subscribes to OrientationHelper in Start and unsubscribes in OnDestroy, and applies the matching
 * serialized height at each call. The LayoutElement is fetched lazily; while it is missing, every
 * refresh does nothing.
 */
using Com.ElroRia.CasualUI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Change the preferred height based on the screen orientation.
/// </summary>
[ExecuteInEditMode]
public class OrientedOfferLayoutElement : MonoBehaviour
{
    [SerializeField]
    private int PreferredHeightPortrait = 100;

    [SerializeField]
    private int PreferredHeightLandscape = 100;

    private LayoutElement _layoutElement;

    private void Start()
    {
        OrientationHelper.Listeners += OnOrientationChange;
        // Applies the current orientation now instead of waiting for a listener call.
        RefreshListItemPreferredHeight(OrientationHelper.ActiveOrientation);
    }

    private void OnDestroy()
    {
        OrientationHelper.Listeners -= OnOrientationChange;
    }

    private void OnOrientationChange(SimpleOrientationEnum orientation)
    {
        RefreshListItemPreferredHeight(orientation);
    }

    private void RefreshListItemPreferredHeight(SimpleOrientationEnum orientation)
    {
        // Looked up on first use, and looked up again on each refresh while it is still missing.
        if (_layoutElement == null)
        {
            _layoutElement = GetComponent<LayoutElement>();
        }

        if (_layoutElement != null)
        {
            // Any orientation other than these two leaves the height unchanged.
            switch (orientation)
            {
                case SimpleOrientationEnum.Portrait:
                    _layoutElement.preferredHeight = PreferredHeightPortrait;
                    break;
                case SimpleOrientationEnum.Landscape:
                    _layoutElement.preferredHeight = PreferredHeightLandscape;
                    break;
            }
        }
    }
}
