/// <summary>
/// Wraps one payout item as an entry in an offer package list.
/// </summary>
public class OfferPackageListItemVO
{
    public PayoutListItemVO PayoutListItemVo;

    public OfferPackageListItemVO(PayoutListItemVO payoutListItemVo)
    {
        this.PayoutListItemVo = payoutListItemVo;
    }
}
