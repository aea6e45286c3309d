/*
 * Registers every payment in a GetPaymentResponse with the network handler. The work runs in the
 * constructor, right after the base constructor has run, so payments are registered as soon as the
 * handler is created; ProcessMessage itself only returns null. Only an OK status registers
 * anything. Invalid-session and general-error statuses are just logged.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Getpayment;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper;
using com.elroria.ggLog;

namespace Assets.ServerCom.Scripts.Network
{
    internal class GetPaymentResponseHandler : NetworkMessageHandler<GetPaymentResponse>
    {
        public GetPaymentResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
        {
            // This runs during construction. Other statuses, such as CUSTOM_ERROR, pass without
            // any log.
            switch (MessageObject.Header.Status)
            {
                case ResponseHeader.GeneralStatus.OK:
                    Log("GetPayment Response OK");
                    HandleNormalFlow();
                    break;

                case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                    LogError("GetPayment Response INVALID SESSION");
                    break;

                case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                    LogError("GetPayment Response GENERAL ERROR");
                    break;
            }
        }

        public override NetworkAttachable ProcessMessage()
        {
            return null;
        }

        private void HandleNormalFlow()
        {
            // Payments are registered in the order the response lists them; an empty list
            // registers nothing.
            foreach (var payment in MessageObject.Payments)
                HandlePayment(payment);
        }

        private void HandlePayment(Payment payment)
        {
            GGLog.Log("Got " + payment.PaymentType, LogMessageType.SHOP);
            // Both branches call RegisterPayment, so every payment type, listed or not, is
            // registered the same way. The type only appears in the log line above.
            switch (payment.PaymentType)
            {
                case "payment":
                case "primepackage":
                    NetworkHandler.RegisterPayment(payment);
                    break;

                default:
                    NetworkHandler.RegisterPayment(payment);
                    break;
            }
        }
    }
}
