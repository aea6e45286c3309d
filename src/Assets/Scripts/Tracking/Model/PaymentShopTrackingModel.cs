/*
 * Supplies values for payment-shop tracking. It holds a lazily captured click time that also
 * serves as the session id, and it reads the current time in milliseconds. It also picks a store
 * by platform and returns a fixed shop.
 */
using Elroria.Core.Tracking;
using UnityEngine;

public class PaymentShopTrackingModel
{
    private long paymentButtonPaymentClickTimestamp;

    public PaymentShopTrackingModel()
    {

    }

    public long PaymentButtonPaymentClickTimestamp
    {
        get
        {
            // Zero means not yet captured. The first read after construction or a reset stores the
            // current millisecond time, and later reads return it unchanged, including through
            // SessionId.
            if (paymentButtonPaymentClickTimestamp == 0) paymentButtonPaymentClickTimestamp = TimeStampUtil.GetCurrentTimeMilli();
            return paymentButtonPaymentClickTimestamp;
        }
    }

    public void ResetPaymentClickTimestamp()
    {
        paymentButtonPaymentClickTimestamp = 0;
    }

    public long SessionId
    {
        get
        {
            return PaymentButtonPaymentClickTimestamp;
        }
    }
    public long MicroTime
    {
        get
        {
            return TimeStampUtil.GetCurrentTimeMilli();
        }
    }
    public StoreType StoreId
    {
        get
        {
            // Every non-Android platform, the editor included, reports ITUNES.
            if (Application.platform == RuntimePlatform.Android)
                return StoreType.GOOGLEPLAY;
            else
                return StoreType.ITUNES;
        }
    }

    public ShopType ShopId
    {
        get
        {
            return ShopType.Shop1;
        }
    }

}
