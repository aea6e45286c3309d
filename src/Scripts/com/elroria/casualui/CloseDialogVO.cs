/*
 * Holds a dialog name and a flag that defaults to false; the constructor sets both public fields.
 */
namespace Com.ElroRia.CasualUI
{
    public class CloseDialogVO
    {
        public string DialogName;
        public bool ignoreWarningIfAlreadyClosed;

        public CloseDialogVO(string dialogName, bool ignoreWarningIfAlreadyClosed = false)
        {
            DialogName = dialogName;
            this.ignoreWarningIfAlreadyClosed = ignoreWarningIfAlreadyClosed;
        }
    }
}
