/// <summary>
/// Holds the offer description passed along with OpenOfferDialogSignal.
/// </summary>
public class OpenOfferDialogVo
{
    public OfferDescriptionVO Offer;

    public OpenOfferDialogVo(OfferDescriptionVO offer)
    {
        Offer = offer;
    }
}
