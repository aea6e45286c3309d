using strange.extensions.command.impl;

namespace Assets.Scripts.com.elroria.Game.MessageCenter
{
    /// <summary>
    /// Marks every message of the message center as read.
    /// </summary>
    public class ReadAllMessagesCommand : Command
    {
        [Inject]
        public IMessagesModel MessagesModel { get; set; }

        public override void Execute()
        {
            MessagesModel.ReadAll();
        }
    }
}
