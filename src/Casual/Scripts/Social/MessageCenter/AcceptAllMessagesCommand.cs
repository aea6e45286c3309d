using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using strange.extensions.command.impl;

namespace Assets.Scripts.com.elroria.Game.MessageCenter
{
    /// <summary>
    /// Accepts every message of the message center, on the game server too.
    /// </summary>
    public class AcceptAllMessagesCommand : Command
    {
        [Inject]
        public IMessagesModel MessagesModel { get; set; }

        [Inject]
        public AcceptPlatformMessageRequestSignal AcceptPlatformMessageRequestSignal { get; set; }

        public override void Execute()
        {
            var messageIds = new List<PuzzlerMessageIdentifier>();
            foreach (MessageVO messageVo in MessagesModel.GetMessages())
            {
                messageIds.Add(messageVo.Message.Id);
            }

            MessagesModel.AcceptAllMessage();

            if (messageIds.Count > 0)
            {
                AcceptPlatformMessageRequestSignal.Dispatch(messageIds);
            }
        }
    }
}
