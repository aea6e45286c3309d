/*
 * Holds the store's payment packages keyed by product identifier and exposes them for enumeration,
 * lookup and shop lists. AddPaymentPackages replaces the whole set and dispatches the injected
 * ShopModelUpdatedSignal only when something was stored. GetCurrencyShopPackageList picks premium
 * PaymentPackageVO entries sorted by Currency2. GetSpecialShopItemForOffer matches a package's
 * custom metadata against an offer description.
 */
using System.Collections;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using Core.Payment;
using com.elroria.ggLog;

public class ShopModel:IEnumerable<IGamePaymentPackage>
{
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    [Inject]
    public ShopModelUpdatedSignal ShopModelUpdatedSignal {get; set;}
    
    public bool IsPaymentInitialized {get;set;}

    public bool IsEmpty
    {
        get { return gamePaymentPackages.Count < 1; }
    }

    private readonly Dictionary<string, IGamePaymentPackage> gamePaymentPackages = new Dictionary<string, IGamePaymentPackage>();

    public void AddPaymentPackages(IGamePaymentPackage[] packages)
    {
        // Replaces rather than merges. Packages with the same ProductIdentifier overwrite one
        // another, so the last one in the array wins. An empty array clears the model without any
        // signal.
        gamePaymentPackages.Clear();
        for (int i = 0; i < packages.Length; i++)
        {
            gamePaymentPackages[packages[i].ProductIdentifier] = packages[i];
        }
        if (gamePaymentPackages.Count > 0)
        {
            ShopModelUpdatedSignal.Dispatch(ShopModelUpdateEnum.REGULAR_ITEMS_ADDED);
        }
    }

    public IGamePaymentPackage this[string packageName]
    {
        get
        {
            IGamePaymentPackage outPaymentPackage;
            // A missing key logs a network warning and yields null instead of throwing, so callers
            // must check for null.
            if (gamePaymentPackages==null || !gamePaymentPackages.TryGetValue(packageName,out outPaymentPackage))
            {
                GGLog.LogWarning(packageName+" not available", LogMessageType.NETWORK);
                return null;
            }
            return outPaymentPackage;
        }
    }

    public IEnumerator<IGamePaymentPackage> GetEnumerator()
    {
        return gamePaymentPackages.Values.GetEnumerator();
    }

    public List<PaymentPackageVO> GetCurrencyShopPackageList()
    {
        List<PaymentPackageVO> listOfPackages = new List<PaymentPackageVO>();
        foreach (KeyValuePair<string, IGamePaymentPackage> paymentPackage in gamePaymentPackages)
        {
            PaymentPackageVO paymentPackageVO = paymentPackage.Value as PaymentPackageVO;
            // Packages that are not PaymentPackageVO, or not of the premium item type, are left
            // out.
            if (paymentPackageVO != null && paymentPackageVO.ItemType == SpecialShopItemTypeEnum.premium)
            {
                listOfPackages.Add(paymentPackageVO);
            }
        }
        listOfPackages.Sort(SortShopPackages);
        return listOfPackages;
    }

    /// <summary>
    /// Ascending order by Currency2 converted to int; for example, packages with 500 and 100 come
    /// out as 100 then 500. Equal amounts compare as 0, and List.Sort does not keep their original
    /// order.
    /// </summary>
    private int SortShopPackages(PaymentPackageVO x, PaymentPackageVO y)
    {
        int price1, price2;
        price1 = System.Convert.ToInt32(x.Currency2);
        price2 = System.Convert.ToInt32(y.Currency2);

        if (price1 > price2)
        {
            return 1;
        }
        if (price1 < price2)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Returns the first package whose metadata Type equals the offer type and whose Item equals
    /// the shop item name the offer gives for this player value, or null. Dictionary order is
    /// unspecified, so if several packages match, which one is returned is not defined. playerLtv
    /// is narrowed to int before the lookup.
    /// </summary>
    public IGamePaymentPackage GetSpecialShopItemForOffer(OfferDescriptionVO offerDescription, long playerLtv)
    {
        foreach (var package in gamePaymentPackages)
        {
            PaymentPackageVO paymentPackageVO = package.Value as PaymentPackageVO;
            
            if (paymentPackageVO != null
                && paymentPackageVO.Customs != null
                && paymentPackageVO.Customs.MetaData != null
                && paymentPackageVO.Customs.MetaData.Item != null
                && paymentPackageVO.Customs.MetaData.Type == offerDescription.OfferType
                && paymentPackageVO.Customs.MetaData.Item == offerDescription.GetShopItemName((int)playerLtv))
            {
                return package.Value;
            }
        }
        return null;
    }
}
