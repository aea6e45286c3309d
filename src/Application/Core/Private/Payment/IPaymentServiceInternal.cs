using System;

namespace Core.Payment
{
    /// <summary>
    /// Internal part of the payment service talking to the backend
    /// </summary>
    public interface IPaymentServiceInternal
    {
        /// <summary>
        /// Both events pass two unnamed strings, so handlers depend on argument position.
        /// </summary>
        event Action<string, string> OnVerifyPurchase;

        event Action<string, string> OnFinishTransaction;

        event Action<string> OnRequestOTL;

        void CloseOpenTransactions(OpenTransactionVO[] openTransaction);

        void ReceiptVerifiactionReceived(bool success, int errorCode, string errorMessage);

        void OrderIdReceived(string orderId);

        void Pause(bool pauseStatus);
    }
}
