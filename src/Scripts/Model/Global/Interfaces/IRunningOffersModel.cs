/*
 * Tracks private offers in started, running and finished lists. It also exposes the active offers,
 * an emptiness flag, the first-update state and the top running offer or offers.
 */
using System.Collections.Generic;

public interface IRunningOffersModel
{
    List<OfferDescriptionVO> StartedPrivateOffers { get; set; }
    List<OfferDescriptionVO> RunningPrivateOffers { get; set; }
    List<OfferDescriptionVO> FinishedPrivateOffers { get; set; }

    List<OfferDescriptionVO> ActiveOffers { get; }
    bool IsEmpty { get; }
    bool IsFirstOffersUpdate { get; }

    OfferDescriptionVO GetTopRunningOffer { get; }
    List<OfferDescriptionVO> GetTopRunningOffers { get; }
}
