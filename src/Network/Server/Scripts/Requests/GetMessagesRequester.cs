/*
 * Fetches message-center messages when the socket is connected. When it is not, nothing is sent
 * and the handler is told to load the cached message center instead, through its
 * loadCachedMessageCenterEventHandler event.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Getmessages;

namespace Assets.ServerCom.Scripts.Network.Requests.Game
{
    class GetMessagesRequester : INetworkRequester
    {
        public void Request(INetworkHandler handler, NetworkAttachable package)
        {
            if (handler.IsConnected)
            {
                GetMessagesRequest requestMessage = new GetMessagesRequest();
                requestMessage.Header = handler.CreateRequestHeader();

                handler.SendMessage(Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands.CoreCommands.GET_MESSAGES, requestMessage);
            }
            else
            {
                handler.LoadCachedMessageCenter();
            }
        }
    }
}
