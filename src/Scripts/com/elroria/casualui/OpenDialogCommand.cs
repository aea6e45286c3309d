using strange.extensions.command.impl;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    ///     Creates the window described by the descriptor named in the VO and attaches it to its layer.
    /// </summary>
    public class OpenDialogCommand : Command
    {
        [Inject]
        public OpenDialogVO OpenDialogVO { get; set; }

        public override void Execute()
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(OpenDialogVO, true);
        }
    }
}
