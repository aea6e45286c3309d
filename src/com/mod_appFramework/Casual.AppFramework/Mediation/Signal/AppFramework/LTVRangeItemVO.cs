/// <summary>
/// Shop item name that OfferDescriptionVO picks once the player's LTV reaches Min.
/// </summary>
public class LTVRangeItemVO
{
    public int Min;

    public string ShopItemName;

    public LTVRangeItemVO(int min, string item)
    {
        this.Min = min;
        this.ShopItemName = item;
    }
}
