/*
 * Asks for the payment package list of the "googleplay" store. No header is set on this request,
 * and the package argument is unused.
 */
using Com.Quabeto.Core.Protocol.Player;
using com.elroria.ggLog;
class MobilePaymentPackageRequester : INetworkRequester
{
    public MobilePaymentPackageRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        var request = new PaymentPackageListRequestMsg();
        request.Store = "googleplay";

        handler.SendMessage((int)NetworkCommandId.MobilePackageList, request);
    }
}
