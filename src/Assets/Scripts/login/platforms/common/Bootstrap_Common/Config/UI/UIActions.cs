/// <summary>
/// Button action names for dialogs: ConfigCasualUICommand stores these values in ActionDesc.Name,
/// so a button carries the string value, not the field name; for example FacebookConnect is
/// "FBConnect" and FacebookShare is "Share".
/// </summary>
class UIActions
{
    public const string Play = "Play";
    public const string TryAgain = "TryAgain";
    public const string Next = "Next";
    public const string MusicToggle = "MusicToggle";
    public const string SoundToggle = "SoundToggle";
    public const string CloseApp = "CloseApp";
    public const string Back = "Back";
    public const string FacebookConnect = "FBConnect";
    public const string FacebookShare = "Share";
    public const string ActionEmpty = "ActionEmpty";
    public const string Send = "Send";
    public const string SelectAll = "SelectAll";
    public const string Continue = "Continue";
    public const string Update = "Update";
    public const string Connect = "Connect";
    public const string Confirm = "Confirm";

    // dialog ids
    public const string ReconnectButtonId  = "Reconnect";
    /// <summary>
    /// Ask and Buy are the two buttons of the GET_LIVES dialog.
    /// </summary>
    public const string Ask                = "Ask";
    public const string Buy                = "Buy";
}
