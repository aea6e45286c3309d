using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// An offer item on the map: its time left counts down every second, and a click opens the offer's dialog.
/// </summary>
public class StarterPackListItemRendererMediator : Mediator
{
    private const float UpdateInterval = 1f;

    private float _timeSinceUpdate;

    [Inject]
    public IStarterPackListItemRenderer View { get; set; }

    [Inject]
    public OpenOfferDialogSignal OpenOfferDialogSignal { get; set; }

    public override void OnRegister()
    {
        View.OfferListItemClickedSignal.AddListener(OnOfferListItemClicked);
    }

    public override void OnRemove()
    {
        View.OfferListItemClickedSignal.RemoveListener(OnOfferListItemClicked);
    }

    private void Update()
    {
        _timeSinceUpdate += Time.deltaTime;
        if (_timeSinceUpdate >= UpdateInterval)
        {
            _timeSinceUpdate = 0;
            View.UpdateTime();
        }
    }

    private void OnOfferListItemClicked(OfferListItemVO item)
    {
        OpenOfferDialogSignal.Dispatch(new OpenOfferDialogVo(item.Offer));
    }
}
