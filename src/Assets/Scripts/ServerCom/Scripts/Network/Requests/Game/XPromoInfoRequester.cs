/*
 * Sends an XPROMO_INFO request whose Location is the name of the system language Unity detects,
 * and logs that name first.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Xpromo.Xpromoinfo;
using com.elroria.ggLog;

namespace Assets.ServerCom.Scripts.Network.Requests.Game
{
    class XPromoInfoRequester : INetworkRequester
    {
        private XPromoInfoRequest _request;

        public XPromoInfoRequester()
        {
        }

        public void Request(INetworkHandler handler, NetworkAttachable package)
        {
            // This is the enum member name, for example English or German, not a locale code. No
            // header is attached to this request.
            string  location = UnityEngine.Application.systemLanguage.ToString();

            GGLog.Log("Request XPromoInfoRequest: '" + location + "'", LogMessageType.NETWORK);
            _request = new XPromoInfoRequest {
            Location = location,
            };

            handler.SendMessage((int)XPromoCommands.XPROMO_INFO, _request);
        }
    }
}
