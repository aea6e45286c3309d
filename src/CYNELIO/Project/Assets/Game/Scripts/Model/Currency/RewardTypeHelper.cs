/*
 * Maps a payment package's PaymentDetailTypeEnum to the matching RewardTypeEnum. Five detail types
 * have a fixed counterpart. Any other value is logged as an operations warning and yields
 * RewardTypeEnum.NONE, so callers must treat NONE as no known reward type.
 */
using com.elroria.ggLog;
using UnityEngine;

public static class RewardTypeHelper
{
    public static RewardTypeEnum GetTypeByPaymentDetailType(PaymentDetailTypeEnum paymentPackageType)
    {
        switch (paymentPackageType)
        {
            case PaymentDetailTypeEnum.booster:
                return RewardTypeEnum.BOOSTER;
            case PaymentDetailTypeEnum.currencyPremium:
                return RewardTypeEnum.CURRENCY_PREMIUM;
            case PaymentDetailTypeEnum.fillLives:
                return RewardTypeEnum.LIVES_REFILL;
            case PaymentDetailTypeEnum.unlimitedLives:
                return RewardTypeEnum.LIVES_UNLIMITED;
            case PaymentDetailTypeEnum.life:
                return RewardTypeEnum.LIFE;
        }
        // Reached only when no case above returned, for example for PaymentDetailTypeEnum.none.
        GGLog.LogWarning("Unmapped PaymentDetailTypeEnum", LogMessageType.OPERATIONS);
        return RewardTypeEnum.NONE;
    }
}
