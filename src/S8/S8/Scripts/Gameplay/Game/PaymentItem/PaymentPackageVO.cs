/*
 * Holds one purchasable payment package: current and regular prices in two currencies, an optional
 * bonus percentage, payouts with metadata, extra data, an item type and two product identifiers.
 * Everything passed to the constructor is read-only afterwards. Only ListIndex, ShopData and
 * ShopDataOriginal can be set later, so store data can be attached after construction. ToString
 * prefers the attached ShopData and otherwise falls back to the product identifier.
 */
using Core.Payment;
using UnityEngine;

public class PaymentPackageVO : IPaymentPackage, IGamePaymentPackage
{
    readonly string productIdentifier;

    readonly string productIdentifierOrignal;

    readonly string currency1Regular;

    readonly string currency1;

    readonly string currency2;

    readonly string currency2Regular;

    /// <summary>
    /// Nullable, so a package can be built with no bonus value at all.
    /// </summary>
    readonly int? bonusInPercent;

    readonly PayoutsAndMetaDataVO customs;

    readonly AdditionalVO additional;
    
    readonly SpecialShopItemTypeEnum itemType;

    /// <summary>
    /// Parameter order differs from field order. The regular price comes before the current one for
    /// currency 1 but after it for currency 2, and the original product identifier is the last
    /// argument.
    /// </summary>
    public PaymentPackageVO(
        string currency1Regular,
        string currency1,
        string currency2,
        string currency2Regular,
        int? bonusInPercent,
        PayoutsAndMetaDataVO customs,
        AdditionalVO additional,
        string productIdentifier,
        SpecialShopItemTypeEnum itemType,
        string originalProductIdentifier
        )
    {
        this.currency1Regular = currency1Regular;
        this.currency1 = currency1;
        this.currency2 = currency2;
        this.currency2Regular = currency2Regular;
        this.bonusInPercent = bonusInPercent;

        this.customs = customs;
        this.additional = additional;

        this.productIdentifier = productIdentifier;
        this.itemType = itemType;
        this.productIdentifierOrignal = originalProductIdentifier;
    }
    
    /// <summary>
    /// Not set by the constructor; it stays 0 until a caller assigns it.
    /// </summary>
    public int ListIndex { get; set; }

    public string Currency1Regular
    {
        get
        {
            return this.currency1Regular;
        }
    }

    public string Currency1
    {
        get
        {
            return this.currency1;
        }
    }

    public string Currency2
    {
        get
        {
            return this.currency2;
        }
    }

    public string Currency2Regular
    {
        get
        {
            return this.currency2Regular;
        }
    }

    public int? BonusInPercent
    {
        get
        {
            return this.bonusInPercent;
        }
    }

    public PayoutsAndMetaDataVO Customs
    {
        get
        {
            return this.customs;
        }
    }

    public AdditionalVO Additional
    {
        get
        {
            return this.additional;
        }
    }

    public SpecialShopItemTypeEnum ItemType
    {
        get { return this.itemType; }
    }

    public IShopData ShopData { get; set; }

    public string ProductIdentifier
    {
        get { return this.productIdentifier; }
    }

    /// <summary>
    /// With ShopData set, the result is "Title: Description Price Currency", for example "Gems:
    /// Pile of gems 4.99 USD". Without ShopData, it is the product identifier alone.
    /// </summary>
    public override string ToString()
    {
        if (this.ShopData != null)
        {
            return this.ShopData.Title + ": " + this.ShopData.Description + " " + this.ShopData.PriceAsString + " " + this.ShopData.Currency;
        }      
        return this.productIdentifier;
    }

    public IShopData ShopDataOriginal { get; set; }

    public string ProductIdentifierOriginal
    {
        get { return this.productIdentifierOrignal; }
    }
}
