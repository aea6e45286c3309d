/// <summary>
/// Type and item strings attached to a custom payout entry.
/// </summary>
public class PaymentPackageMetadata
{
    public string type;

    public string item;
}
