using strange.extensions.signal.impl;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    ///     Opens the window registered under the VO's dialog name (see OpenDialogCommand).
    /// </summary>
    public class OpenDialogSignal : Signal<OpenDialogVO>
    {
    }
}
