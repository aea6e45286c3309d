/*
 * Sends an accept request for a list of message-center messages taken from the package. It encodes
 * their kinds in the header's ClientCallbackId: 100 if any message is a friend gate slot, however
 * many there are, plus one per life message. For example, one gate-slot message and two SEND_LIFE
 * messages give 102, and a list with neither gives 0. Because the value is never -1,
 * CreateRequestHeader uses it as given instead of its counter. Command id 9 is also the id its
 * handler is registered under.
 */
using System;
using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Acceptplatformmessage;

namespace Assets.ServerCom.Scripts.Network.Requests.Game
{
    public class AcceptPlatformMessageRequester : INetworkRequester
    {
        public static int CommandId = 9;

        private AcceptPlatformMessageRequest _request;

        public void Request(INetworkHandler handler, NetworkAttachable package)
        {

            int clientCallbackId = 0;
            int numEnergyMessage = 0;

            // A missing key throws before any header is built, so the callback counter is not
            // advanced.
            if(!package.ContainsKey(NetworkAttachments.PuzzlerMessageIdentifiers))
            {
                throw new ArgumentException("No PuzzlerMessageIdentifiers in the package");
            }

            List<PuzzlerMessageIdentifier> messages = package.TryGet<List<PuzzlerMessageIdentifier>>(NetworkAttachments.PuzzlerMessageIdentifiers);

            foreach(PuzzlerMessageIdentifier message in messages)
            {
                if (message.Type == PuzzlerMessageType.SEND_FRIEND_GATE_SLOT)
                {
                    clientCallbackId = 100;
                }
                if (message.Type == PuzzlerMessageType.SEND_LIFE || message.Type == PuzzlerMessageType.SEND_LIFE_DIRECTLY)
                {
                    numEnergyMessage += 1;
                }
            }

            clientCallbackId += numEnergyMessage;

            _request = new AcceptPlatformMessageRequest
            {
                Header = handler.CreateRequestHeader(clientCallbackId),
                PlatformMessageIds = messages
            };

            handler.SendMessage(AcceptPlatformMessageRequester.CommandId, _request);
        }
    }
}
