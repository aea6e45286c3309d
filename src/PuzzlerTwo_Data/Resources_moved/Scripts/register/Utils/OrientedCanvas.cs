/*
 * Shows this view's Canvas only while OrientationHelper's active orientation equals the
 * Orientation set on the component. Start applies the current orientation and subscribes
 * OnOrientationChange, and OnDestroy unsubscribes it. Only the Canvas is enabled or disabled; the
 * GraphicRaycaster is merely looked up, and a missing one of either is logged as an error.
 */
using com.elroria.puzzlerone.common.startup.commands;
using UnityEngine;
using com.elroria.ggLog;
using strange.extensions.mediation.impl;
using Com.ElroRia.CasualUI;
using UnityEngine.UI;

using com.elroria.puzzlerone.common.startup;

public class OrientedCanvas : View
{
    public SimpleOrientationEnum Orientation;

    protected override void Start()
    {
        base.Start();

        SimpleOrientationEnum orientation = OrientationHelper.ActiveOrientation;

        if (orientation == Orientation)
        {
            shouldShow(true);
        }else{
            shouldShow(false);
        }

        OrientationHelper.AddListener(OnOrientationChange);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        OrientationHelper.RemoveListener(OnOrientationChange);
    }

    private void OnOrientationChange(SimpleOrientationEnum orientation)
    {
        shouldShow(orientation == Orientation);
    }

    private void shouldShow(bool value)
    {
        // The components are looked up on every call, so a Canvas added after Start is found at
        // the next orientation change.
        Canvas canvasComponent = gameObject.GetComponent<Canvas>();

        if (canvasComponent == null)
        {
            GGLog.LogError("Selected gameObject doesn't have Canvas component for the OrientedCanvas!", LogMessageType.UI_SYSTEM);
        }else{
            canvasComponent.enabled = value;
        }

        GraphicRaycaster graphicRaycasterComponent = gameObject.GetComponent<GraphicRaycaster>();

        if (graphicRaycasterComponent == null)
        {
            GGLog.LogError("Selected gameObject doesn't have GraphicRaycaster component for the OrientedCanvas!", LogMessageType.UI_SYSTEM);
        }
    }
}
