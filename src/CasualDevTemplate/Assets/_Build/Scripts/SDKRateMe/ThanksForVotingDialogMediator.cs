/*
 * Mediator for the thank-you dialog. It localizes the description and forwards the view's signals,
 * closing the dialog by name on close. On a support request it dispatches ContactSupportSignal
 * before closing.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using UnityEngine;

public class ThanksForVotingDialogMediator : Mediator
{
    [Inject]
    public ThanksForVotingDialog View { get; set; }

    [Inject]
    public CloseDialogSignal CloseDialogSignal { get; set; }

    [Inject]
    public ContactSupportSignal ContactSupportSignal { get; set; }

    public override void OnRegister()
    {
        View.CloseDialogSignal.AddListener(OnCloseDialog);
        View.ContactSupportSignal.AddListener(OnContactSupport);
        View.DescriptionText.text = Localize.Text("dialog_rateFinished_desc");
    }

    public override void OnRemove()
    {
        // Undoes the subscriptions made in OnRegister, so a removed view no longer reaches this
        // mediator.
        View.CloseDialogSignal.RemoveListener(OnCloseDialog);
        View.ContactSupportSignal.RemoveListener(OnContactSupport);
    }

    private void OnCloseDialog()
    {
        CloseDialog();
    }

    private void OnContactSupport()
    {
        this.ContactSupportSignal.Dispatch();
        CloseDialog();
    }

    private void CloseDialog()
    {
        CloseDialogSignal.Dispatch(new CloseDialogVO("ThanksForVotingDialog", false));
    }
}
