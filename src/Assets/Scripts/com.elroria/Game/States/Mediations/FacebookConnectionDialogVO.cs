/*
 * Optional properties for the Facebook-connect dialog. AutomaticAttempt starts a connect request
 * on open, and HideSuccess closes the dialog on success instead of showing the Success state.
 */
using Com.ElroRia.CasualUI;

public class FacebookConnectionDialogVO : IUIPropertiesVO
{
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

    public bool AutomaticAttempt { get; set; }
    public bool HideSuccess { get; set; }
    public string DialogTitle { get; set; }
    public string DialogDescription { get; set; }
    public string DialgButtonText { get; set; }
}
