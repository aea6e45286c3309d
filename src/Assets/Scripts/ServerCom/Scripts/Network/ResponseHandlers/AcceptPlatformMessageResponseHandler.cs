/*
 * Handles the reply to accepting a platform message. On an OK status it hands the header's
 * ClientCallbackId to the network handler, and on the listed error statuses it only logs. It
 * always returns a new, empty package, so callers get no data through the return value.
 */
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Acceptplatformmessage;
using Com.Elroria.Echaplatformserver.Protobuf.Common;

namespace Assets.ServerCom.Scripts.Network.ResponseHandlers
{
    class AcceptPlatformMessageResponseHandler : NetworkMessageHandler<AcceptPlatformMessageResponse>
    {
        /// <summary>
        /// Only forwards the handler, command id and raw payload to the base class. The reply is
        /// read later through MessageObject.
        /// </summary>
        public AcceptPlatformMessageResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(
                networkHandler, id, payload)
        {
        }
        public override NetworkAttachable ProcessMessage()
        {
            GGLog.Log("AcceptPlatformMessageResponse: " + MessageObject.Header.Status, LogMessageType.NETWORK);
            NetworkAttachable package = new NetworkAttachable();

            switch (MessageObject.Header.Status)
            {
                case ResponseHeader.GeneralStatus.OK:// 0
                    Log("MessageObject.Header.ClientCallbackId is ok" + MessageObject.Header.ClientCallbackId);
                    NetworkHandler.SetAcceptPlatformMessageResponseData(MessageObject.Header.ClientCallbackId);
                    break;
                // A general error is written with Log rather than LogError, unlike the other
                // failures. A status outside these five cases gets no log beyond the first line.
                case ResponseHeader.GeneralStatus.GENERAL_ERROR:// 1
                    Log("AcceptPlatformMessageResponse is general error");
                    break;
                case ResponseHeader.GeneralStatus.CUSTOM_ERROR:// 2
                    LogError("AcceptPlatformMessageResponse is custom error");
                    break;
                case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:// 3
                    LogError("AcceptPlatformMessageResponse invalid session id!");
                    break;
                case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:// 4
                    LogError("AcceptPlatformMessageResponse account banned!");
                    break;
            }

            return package;
        }
    }
}
