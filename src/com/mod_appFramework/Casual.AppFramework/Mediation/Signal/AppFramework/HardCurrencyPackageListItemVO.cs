/// <summary>
/// Wraps a payment package together with a mutable extra amount percentage.
/// </summary>
public class HardCurrencyPackageListItemVO
{
    public PaymentPackageVO Package;

    public int ExtraAmountPercent;

    public HardCurrencyPackageListItemVO (PaymentPackageVO package)
    {
        this.Package = package;
    }
}
