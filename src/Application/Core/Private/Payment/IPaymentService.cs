/*
 * Declares the payment service the game talks to: product queries and purchases are started by
 * method calls, and their outcomes come back through the four events. It uses IGamePaymentPackage
 * where the store layer uses IPaymentPackage.
 */
using System;

namespace Core.Payment
{
    /// <summary>
    /// Service for buying packages in the active store
    /// </summary>
    public interface IPaymentService
    {
        event Action<IGamePaymentPackage[]> OnProductInfosReceived;

        event Action<string> OnProductInfosFailed;

        event Action<string> OnPurchaseSuccess;

        event Action<PaymentErrorVO> OnPurchaseFailed;

        bool IsInitialized { get; }

        string ActiveStoreId { get; }

        bool CheckForUnfinishedTransactionsOnInit { get; set; }

        void Init();

        /// <summary>
        /// Overload that takes a bool completion callback.
        /// </summary>
        void Init(Action<bool> customGameInitCallback);

        void GetProductInfos(IGamePaymentPackage[] packages);

        void BuyPackage(IGamePaymentPackage package);

        void SetUserPing(string pingJson);

        void CheckForUnfinishedTransactions();

        bool IsAccountValid { get; }
    }
}
