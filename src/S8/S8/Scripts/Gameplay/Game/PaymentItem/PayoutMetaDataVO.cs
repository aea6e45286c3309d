/// <summary>
/// Pairs an item string with an offer type. Both are fixed by the constructor and exposed
/// read-only.
/// </summary>
public class PayoutMetaDataVO
{
    private readonly OfferTypeEnum type;

    private readonly string item;

    public PayoutMetaDataVO(string item, OfferTypeEnum type)
    {
        this.item = item;
        this.type = type;
    }

    public string Item
    {
        get
        {
            return this.item;
        }
    }

    public OfferTypeEnum Type
    {
        get
        {
            return this.type;
        }
    }
}
