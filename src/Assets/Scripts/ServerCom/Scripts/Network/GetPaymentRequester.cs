/*
 * Builds a GetPayment request that carries only a fresh request header, logs the send, and hands
 * it to the network handler under the GetPayment command id. The package argument is never read.
 */
namespace Assets.ServerCom.Scripts.Network
{
    using Com.Elroria.Echaplatformserver.Protobuf.Payment.Getpayment;
    using com.elroria.ggLog;

    class GetPaymentRequester : INetworkRequester
    {
        public GetPaymentRequester()
        {
        }

        public void Request(INetworkHandler handler, NetworkAttachable package)
        {
            GetPaymentRequest request = new GetPaymentRequest();
            request.Header = handler.CreateRequestHeader();

            GGLog.Log("Sending GetPayment request", LogMessageType.NETWORK);
            handler.SendMessage((int)NetworkCommandId.GetPayment, request);
        }
    }
}
