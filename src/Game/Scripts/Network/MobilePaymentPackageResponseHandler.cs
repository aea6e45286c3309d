/*
 * Reads the shop's payment package list, which arrives as a JSON string inside the response. On
 * error code 0 it parses the JSON into PaymentPackage objects, tags each with its position and
 * returns them as an attachment. While the game is on the saga map, it also requests the running
 * offers. Error code 1 and any other code return null.
 */
using Com.Quabeto.Core.Protocol.Player;
using com.elroria.ggLog;
using Newtonsoft.Json;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

class MobilePaymentPackageResponseHandler : NetworkMessageHandler<PaymentPackageListResponseMsg>
{
    public MobilePaymentPackageResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        switch (MessageObject.ErrorCode)
        {
            case 0:
                GGLog.Log(MessageObject.PackageListJson, LogMessageType.NETWORK);
                PaymentPackage[] obj = TryParse(MessageObject.PackageListJson);
                NetworkAttachable attachment = new NetworkAttachable();
                attachment.Add(NetworkAttachments.PaymentPackages, obj);

                //request after payment package response, because we need credentials in header (Checkout Problem)
                if (GameStatesManager.GetInstance().currentState == GameStates.SagaMap)
                {
                    // Offers are requested only in the SagaMap state; in any other state they are
                    // not requested here.
                    NetworkHandler.Request(CoreCommands.GET_RUNNING_OFFERS);
                }    
                return attachment;

            case 1:
                LogError("SHOP NOT AVAILABLE");
                break;
        }
        return null;
    }

    public PaymentPackage[] TryParse(string file)
    {
        // Expects a JSON array. Each element's index is set to its array position, so indexes
        // follow the server's order; for example, the third package gets index 2.
        PaymentPackage[] j = JsonConvert.DeserializeObject<PaymentPackage[]>(file);

        for (int i = 0; i < j.Length; i++)
        {
            j[i].index = i;
        }
        return j;
    }
}
