/*
 * Mediator for the rating dialog. It fills in the description, supplies the sound action and
 * forwards the view's signals. On submit it dispatches RateAppSignal with the star count, then
 * asks through CloseDialogSignal for the dialog to be closed by name.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;

public class SuggestAppRatingDialogMediator : Mediator
{
    [Inject]
    public SuggestAppRatingDialog View { get; set; }
    
    [Inject]
    public CloseDialogSignal CloseDialogSignal { get; set; }

    [Inject]
    public RateAppSignal RateAppSignal { get; set; }
    
    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    public override void OnRegister()
    {
        View.CloseDialogSignal.AddListener(OnCloseDialog);
        View.SubmitVotingSignal.AddListener(OnSubmitVoting);
        View.DescriptionText.text = Localize.Text("dialog_rateNow_desc");
        // PlayGenericSound has an empty body, so the view's call runs but plays nothing.
        View.SetPlaySoundAction(PlayGenericSound);
    }

    public override void OnRemove()
    {
        View.CloseDialogSignal.RemoveListener(OnCloseDialog);
        View.SubmitVotingSignal.RemoveListener(OnSubmitVoting);
    }

    private void OnCloseDialog()
    {
        CloseDialog();
    }

    private void OnSubmitVoting(int selectedStars)
    {
        this.RateAppSignal.Dispatch(selectedStars);
        // Closing is requested only after the rating has been dispatched.
        CloseDialog();
    }

    private void PlayGenericSound()
    {
    }

    private void CloseDialog()
    {
        CloseDialogSignal.Dispatch(new CloseDialogVO("SuggestAppRatingDialog", false));
    }
}
