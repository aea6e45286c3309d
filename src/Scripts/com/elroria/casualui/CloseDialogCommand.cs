using strange.extensions.command.impl;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    ///     Destroys the open window named in the VO. A window that is already closed is skipped silently
    ///     when the VO asks to ignore that case.
    /// </summary>
    public class CloseDialogCommand : Command
    {
        [Inject]
        public CloseDialogVO CloseDialogVO { get; set; }

        public override void Execute()
        {
            if (CloseDialogVO.ignoreWarningIfAlreadyClosed && !CasualUIManager.Instance.ExistOpenWindow(CloseDialogVO.DialogName))
            {
                return;
            }

            CasualUIManager.Instance.DestroyWindow(CloseDialogVO.DialogName);
        }
    }
}
