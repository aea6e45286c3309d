/*
 * Properties for opening the lost-connection dialog: the dialog to reopen when it closes, plus
 * fixed open and close sound names.
 */
using Com.ElroRia.CasualUI;

public class ConnectionLostVO : IUIPropertiesVO
{
    public OpenDialogVO OpenUIVO;

    public ConnectionLostVO(OpenDialogVO openUIVO)
    {
        this.OpenUIVO = openUIVO;
    }

    public string OpenSound
    {
        get
        {
            return "UI_MenuOpen";
        }
    }

    public string CloseSound
    {
        get
        {
            return "UI_MenuClose";
        }
    }
}
