/// <summary>
/// One custom payout entry: id, amount, value and its metadata.
/// </summary>
public class PaymentPackageItem
{
    public string id;

    public int amount;

    public int value;

    //GameSpecific
    public PaymentPackageMetadata data;
}
