/***********************************************************************
 * The OrientedPanel script handles the visibility of the panel depending
 * if the client is using tablet or smartphone
 * 
 * Steps:
 * 1. Put the OrientedPanel script on the GameObject witch will be responsible
 * for showing and hiding stuff.
 * 2. Set the Orientation as the SmartPhone or the Tablet.
 * 3. The panel will be visible when the selected orientation is active.
 **********************************************************************/
 
using com.elroria.puzzlerone.common.startup.commands;
using UnityEngine;
using com.elroria.ggLog;
using strange.extensions.mediation.impl;
using Com.ElroRia.CasualUI;
using UnityEngine.UI;

using com.elroria.puzzlerone.common.startup;

/// <summary>
/// Shows or hides the panel by orientation through its CanvasGroup. With forceCanvasRepaint set, it
/// also collapses the RectTransform anchors while hidden and restores them when shown.
/// </summary>
public class OrientedPanel : MonoBehaviour
{
    [SerializeField]
    protected SimpleOrientationEnum Orientation;
	
	[SerializeField]
    private bool forceCanvasRepaint = false;
	[SerializeField]
    private bool interactable= true;

	/// <summary>
	/// _changeCanvas marks an anchor change pending for the next Update. _canvasCompated says
	/// whether that change collapses the anchors (true) or restores them (false).
	/// </summary>
	private bool _changeCanvas = false;
	private bool _canvasCompated = false;

    private bool _firstTime = true;

    private Vector2 _anchorMin;
    private Vector2 _anchorMax;
	
	private void Start()
    {
        SimpleOrientationEnum orientation = OrientationHelper.ActiveOrientation;
        // At Start an active orientation of NONE counts as a match and shows the panel. Later
        // changes show it only on an exact match.
        if (orientation != SimpleOrientationEnum.NONE && orientation != Orientation)
        {
			shouldShow(false);
        }else{
        	//else this element can be either from Home_table or Home_mobile.
            shouldShow(true);
        }

        OrientationHelper.AddListener(OnOrientationChange);
	}

	private void Update()
    {
        if (forceCanvasRepaint)
        {
            // Start runs before the first Update, so the original anchors are captured here before
            // any collapse requested in Start is applied. Restoring later returns these captured
            // values.
            if (_firstTime)
            {
                _firstTime = false;

                RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
                _anchorMin = new Vector2(rectTransform.anchorMin.x, rectTransform.anchorMin.y);
                _anchorMax = new Vector2(rectTransform.anchorMax.x, rectTransform.anchorMax.y);
            }

            if (_changeCanvas)
            {
                RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
                if (_canvasCompated)
                {
                    // The collapsed anchors squeeze the rect into 0.001 of the parent's size at
                    // its bottom-left corner.
                    rectTransform.anchorMin = new Vector2(0, 0);
                    rectTransform.anchorMax = new Vector2(0.001f, 0.001f);
                }
                else
                {
                    rectTransform.anchorMin = new Vector2(_anchorMin.x, _anchorMin.y);
                    rectTransform.anchorMax = new Vector2(_anchorMax.x, _anchorMax.y);
                }
                _changeCanvas = false;
            }
        }
    }

    private void OnDestroy()
    {
        OrientationHelper.RemoveListener(OnOrientationChange);
    }

    /// <summary>
    /// Virtual, so subclasses can decide visibility in their own way for each change.
    /// </summary>
    protected virtual void OnOrientationChange(SimpleOrientationEnum orientation)
    {
        shouldShow(orientation == Orientation);
    }

    private void shouldShow(bool value)
    {
        CanvasGroup group = gameObject.GetComponent<CanvasGroup>();
        // Without a CanvasGroup nothing visible changes here. Only the anchor path runs, and only
        // when forceCanvasRepaint is set.
        if (group != null)
        {
            group.alpha = value ? 1 : 0;
            // With interactable false, a shown panel is fully visible but blocks no raycasts and
            // takes no input.
            group.blocksRaycasts = value && interactable ? true : false;
            group.interactable = value && interactable ? true : false;
        }

        if (value)
        {
            if (forceCanvasRepaint){ 
                _canvasCompated = false;
                _changeCanvas = true;
            }
        }
        else
        {
            if (forceCanvasRepaint)
            {   
                _canvasCompated = true;
                _changeCanvas = true;
            }
        }
    }
}
