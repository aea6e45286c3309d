using strange.extensions.mediation.impl;

/// <summary>
/// An offer item on the map: its time left counts down every second, and a click opens the offer's dialog.
/// </summary>
public class StarterPackListItemRendererMediator : Mediator
{
    [Inject]
    public IStarterPackListItemRenderer View { get; set; }

    [Inject]
    public OpenOfferDialogSignal OpenOfferDialogSignal { get; set; }

    public override void OnRegister()
    {
        View.OfferListItemClickedSignal.AddListener(OnOfferListItemClicked);
        GameTickManager.Instance.GameTickSecondsSignal.AddListener(View.UpdateTime);
    }

    public override void OnRemove()
    {
        View.OfferListItemClickedSignal.RemoveListener(OnOfferListItemClicked);
        GameTickManager.Instance.GameTickSecondsSignal.RemoveListener(View.UpdateTime);
    }

    private void OnOfferListItemClicked(OfferListItemVO item)
    {
        OpenOfferDialogSignal.Dispatch(new OpenOfferDialogVo(item.Offer));
    }
}
