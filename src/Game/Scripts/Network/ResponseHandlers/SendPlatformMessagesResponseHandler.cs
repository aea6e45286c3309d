/*
 * Logs the outcome of sending platform messages to other users. The header status is logged, but
 * every case in the switch is empty, so the status changes nothing. The list of failed receivers
 * is checked regardless of status, and each failed platform user id is logged. An empty attachment
 * is always returned.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Sendplatformmessage;

namespace Assets.ServerCom.Scripts.Network.ResponseHandlers
{
    class SendPlatformMessagesResponseHandler : NetworkMessageHandler<SendPlatformMessageResponse>
    {
        public SendPlatformMessagesResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
        {
        }

        public override NetworkAttachable ProcessMessage()
        {
            Log("SendPlatformMessagesResponseHandler : " + MessageObject.Header.Status.ToString());
            NetworkAttachable attachment = new NetworkAttachable();
            switch (MessageObject.Header.Status)
            {
                case ResponseHeader.GeneralStatus.OK:    
                    break;

                case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                    break;

                case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                    break;

                case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                    break;
            }

            // This runs for every status, so failures are logged even when the header reports OK.
            if (MessageObject.FailedReceivers.Count > 0)
            {
                Log("Failed Messages: "+ MessageObject.FailedReceivers.Count);
                foreach (SendPlatformMessageResponse.ReceiverResult fail in MessageObject.FailedReceivers)
                {
                    // Failures are only logged; failed sends are neither retried nor passed to the
                    // caller.
                    Log("Error sending platform message to user:" + fail.Receiver.PlatformUserId);
                }
            }
            return attachment;
        }
    }
}
