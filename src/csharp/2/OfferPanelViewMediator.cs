using System.Collections.Generic;
using strange.extensions.mediation.impl;

/// <summary>
/// Shows the top running offers on the map panel, refreshed when the offers arrive; an expired offer leaves it.
/// </summary>
public class OfferPanelViewMediator : Mediator
{
    [Inject]
    public IOfferPanelView View { get; set; }

    [Inject]
    public IRunningOffersModel RunningOffersModel { get; set; }

    [Inject]
    public OfferUpdatedSignal OfferUpdatedSignal { get; set; }

    [Inject]
    public OfferExpiredSignal OfferExpiredSignal { get; set; }

    public override void OnRegister()
    {
        UpdateOffers();
        OfferUpdatedSignal.AddListener(UpdateOffers);
        OfferExpiredSignal.AddListener(OnOfferExpired);
    }

    public override void OnRemove()
    {
        OfferUpdatedSignal.RemoveListener(UpdateOffers);
        OfferExpiredSignal.RemoveListener(OnOfferExpired);
    }

    private void UpdateOffers()
    {
        List<OfferListItemVO> offers = new List<OfferListItemVO>();
        foreach (OfferDescriptionVO offer in RunningOffersModel.GetTopRunningOffers)
        {
            offers.Add(new OfferListItemVO(offer));
        }
        View.SetOffers(offers);
    }

    private void OnOfferExpired(OfferDescriptionVO offer, bool showDialog)
    {
        View.RemoveOffer(offer);
    }
}
