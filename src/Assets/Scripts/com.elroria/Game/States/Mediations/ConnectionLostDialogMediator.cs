/*
 * Reacts to the lost-connection dialog's two buttons. Closing first reopens any dialog stored in
 * the ConnectionLostVO the dialog was opened with. It then closes either the ConnectionLostDialog
 * or the FacebookConnectionDialog descriptor, depending on the view's Type. Reconnecting
 * dispatches a server or Facebook connect request by Type, then runs the same close path.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;

public class ConnectionLostDialogMediator : Mediator
{
    [Inject]
    public IConnectionLostDialog View {
        get;
        set;
    }

    [Inject]
    public OpenDialogSignal OpenDialogSignal
    {
        get;
        set;
    }

    [Inject]
    public CloseDialogSignal CloseDialogSignal
    {
        get;
        set;
    }

    [Inject]
    public IConnectionModel ConnectionModel
    {
        get;
        set;
    }
    [Inject]
    public ConnectToServerSignal ConnectToServerSignal
    {
        get;
        set;
    }

    [Inject]
    public ConnectFacebookRequestSignal ConnectFacebookRequestSignal
    {
        get;
        set;
    }

    public override void OnRegister()
    {
        View.UICloseDialogSignal.AddListener(Close);
        View.UIReconnectSignal.AddListener(OnReconnect);
    }

    /// <summary>
    /// The previous dialog is requested before this one is closed. With Type Default, the
    /// ConnectionLostDialog descriptor is closed, as for a server loss.
    /// </summary>
    private void Close()
    {
        OpenPreviousDialog();

        switch (View.Type)
        {
            case ConnectionLostDialog.ErrorType.ServerConnectionLost:
                CloseDialogSignal.Dispatch(new CloseDialogVO(UIDescriptorId.ConnectionLostDialog));
                break;
            case ConnectionLostDialog.ErrorType.FacebookConnectionFailed:
                CloseDialogSignal.Dispatch(new CloseDialogVO(UIDescriptorId.FacebookConnectionDialog));
                break;
            default:
                CloseDialogSignal.Dispatch(new CloseDialogVO(UIDescriptorId.ConnectionLostDialog));
                break;
        }
    }

    /// <summary>
    /// For Default, no connect request is sent and the dialog just closes. A server reconnect
    /// reuses the host and port held in the connection model.
    /// </summary>
    private void OnReconnect()
    {
        switch (View.Type)
        {
            case ConnectionLostDialog.ErrorType.ServerConnectionLost:
                ConnectToServerSignal.Dispatch(ConnectionModel.Host, ConnectionModel.Port);
                break;
            case ConnectionLostDialog.ErrorType.FacebookConnectionFailed:
                ConnectFacebookRequestSignal.Dispatch();
                break;
        }

        Close();

    }

    /// <summary>
    /// Only a ConnectionLostVO carries a dialog to return to. If the dialog was opened with other
    /// properties, such as the GenericUIPropertiesVO used by the lives dialog, nothing is reopened.
    /// </summary>
    private void OpenPreviousDialog()
    {
        IUIPropertiesVO properties = CasualUIManager.Instance.GetProperties(UIDescriptorId.ConnectionLostDialog);

        if (properties is ConnectionLostVO)
        {
            ConnectionLostVO vo = properties as ConnectionLostVO;
            OpenDialogSignal.Dispatch(vo.OpenUIVO);
        }
        
    }

    public override void OnRemove()
    {
        View.UICloseDialogSignal.RemoveListener(Close);
        View.UIReconnectSignal.RemoveListener(OnReconnect);
    }
}
