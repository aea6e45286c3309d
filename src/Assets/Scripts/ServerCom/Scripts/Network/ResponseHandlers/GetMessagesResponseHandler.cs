/*
 * Handles the get-messages reply. On OK it hands the reply's message list to SetMessageModelData,
 * and for general, custom and invalid-session errors it only logs. It always returns a new, empty
 * package, so the messages reach the rest of the code only through the handler call.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Getmessages;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Com.Elroria.Echaplatformserver.Protobuf.Common;

namespace Assets.ServerCom.Scripts.Network.ResponseHandlers
{
    class GetMessagesResponseHandler : NetworkMessageHandler<GetMessagesResponse>
    {
        public GetMessagesResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(
                networkHandler, id, payload)
        {
        }

        public override NetworkAttachable ProcessMessage()
        {
            NetworkAttachable package = new NetworkAttachable();
            Log("GetMessagesResponseHandler Status: " + MessageObject.Header.Status);
            // The count is logged before the status is checked, so Messages is read on error
            // replies too.
            Log("MessagesCount: " + MessageObject.Messages.Count);
            // ACCOUNT_BANNED and any other unlisted status match no case and pass with no further
            // log.
            switch (MessageObject.Header.Status)
            {
                case ResponseHeader.GeneralStatus.OK:// 0
                    Log("GetMessagesResponseHandler is ok");
                    NetworkHandler.SetMessageModelData(MessageObject.Messages);
                    break;
                case ResponseHeader.GeneralStatus.GENERAL_ERROR:// 1
                    LogError("GetMessagesResponseHandler is general error");
                    break;
                case ResponseHeader.GeneralStatus.CUSTOM_ERROR:// 2
                    LogError("GetMessagesResponseHandler is custom error");
                    break;
                case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:// 3
                    LogError("GetMessagesResponseHandler invalid session id!");
                    break;
            }

            return package;
        }
    }
}
