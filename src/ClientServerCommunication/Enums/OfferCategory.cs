/// <summary>
/// Private offer groupings: finished, running and started, numbered 0 to 2.
/// </summary>
public enum OfferCategory
{
    FinishedPrivateOffers = 0,
    RunningPrivateOffers,
    StartedPrivateOffers,
}
