/*
 * Plain payment package with publicly writable fields, whose interface properties map onto those
 * fields. ProductIdentifier returns packageName, ProductIdentifierOriginal returns
 * basePackageName, and Customs returns the custom array.
 */
using System.Collections.Generic;

public class PaymentPackage : Core.Payment.IPaymentPackage,Core.Payment.IGamePaymentPackage
{
    /// <summary>
    /// Both identifiers start as empty strings rather than null.
    /// </summary>
    public string packageName = string.Empty;

    public int bonusInPercent = -1;

    public int currency1;

    public int currency2;

    public int currency1_regular;

    public int currency2_regular;

    public Dictionary<string, string> additional;

    public int index;

    public string basePackageName = string.Empty;

    //GameSpecific
    public PaymentPackageItem[] custom;

    public Core.Payment.IShopData ShopData { get; set; }

    public Core.Payment.IShopData ShopDataOriginal { get; set; }

    //GameSpecific
    public PaymentPackageItem[] Customs
    {
        get
        {
            return this.custom;
        }
    }

    public string ProductIdentifierOriginal
    {
        get { return this.basePackageName; }
    }

    public string ProductIdentifier
    {
        get { return this.packageName; }
    }
}
