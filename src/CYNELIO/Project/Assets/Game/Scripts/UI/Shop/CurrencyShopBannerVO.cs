/*
 * Small value objects for the currency shop banner: AdditionalVO is a read-only price and currency
 * pair, and CurrencyShopBannerVO holds the offers being shown.
 */
using System.Collections.Generic;

public struct AdditionalVO
{
    private readonly string price, currency;

    /// <summary>
    /// The argument order is currency first, then price.
    /// </summary>
    public AdditionalVO(string currency, string price)
    {
        this.currency = currency;
        this.price = price;
    }

    public string Price
    {
        get { return price; }
    }

    public string Currency
    {
        get { return currency; }
    }
}

public class CurrencyShopBannerVO
{
    public List<OfferDescriptionVO> ShownOffers = new List<OfferDescriptionVO>();

    public bool HasActiveOffer()
    {
        // True as soon as one offer is listed; an empty list means no banner offer.
        return ShownOffers.Count > 0;
    }
}
