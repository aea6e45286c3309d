/// <summary>
/// Wraps one offer description as an entry in a list.
/// </summary>
public class OfferListItemVO
{
    public OfferDescriptionVO Offer;

    public OfferListItemVO(OfferDescriptionVO offer)
    {
        this.Offer = offer;
    }
}
