/*
 * View for the thank-you dialog shown after voting. Both the window's close button and its Confirm
 * action dispatch CloseDialogSignal, and ContactSupport dispatches ContactSupportSignal, for a
 * mediator to handle.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine.Events;

public class ThanksForVotingDialog : View, IWindowListener
{
    public TextMeshProUGUI DescriptionText;

    private IActionButton _okayButton;

    private readonly Signal _closeDialogSignal = new Signal();
    private readonly Signal _contactSupportSignal = new Signal();

    public Signal CloseDialogSignal
    {
        get { return _closeDialogSignal; }
    }

    public Signal ContactSupportSignal
    {
        get { return _contactSupportSignal; }
    }

    public void CloseDialog()
    {
        // The signal carries no payload; the mediator decides which dialog to close.
        _closeDialogSignal.Dispatch();
    }

    public void ContactSupport()
    {
        _contactSupportSignal.Dispatch();
    }

    public void OnAttachToWindow(IWindow window)
    {
        window.CloseButton.Listener = CloseDialog;
        // Expects the window to provide an action named Confirm, which here only closes the
        // dialog.
        this._okayButton = window.GetAction<IActionButton>("Confirm");
        this._okayButton.Listener = CloseDialog;
        window.Title = Localize.Text("dialog_rateFinished_title");
        this._okayButton.Text = Localize.Text("dialog_rateFinished_button");
    }

    public void OnWindowVisibilityChanged(bool visible)
    {
    }

    public void OnCloseWindow()
    {
    }

    public void OnAnimationEvent(string eventText)
    {
    }
}
