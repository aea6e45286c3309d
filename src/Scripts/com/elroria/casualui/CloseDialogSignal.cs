using strange.extensions.signal.impl;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    ///     Closes the open window with the VO's dialog name (see CloseDialogCommand).
    /// </summary>
    public class CloseDialogSignal : Signal<CloseDialogVO>
    {
    }
}
