/*
 * Drives the Facebook-connect dialog through its states in response to button presses and the
 * Facebook success and failure signals. It starts in Connect, moves to Loading when a request is
 * sent, and moves to Success or Failure when a result arrives. Retry reuses the connect handler,
 * and Continue reuses the close handler. Optional FacebookConnectionDialogVO properties can start
 * an attempt immediately and skip the success screen. On close, FacebookConnectDialogCloseSignal
 * reports whether the last result was a success.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using UnityEngine.Events;

public class FacebookConnectionDialogMediator : Mediator
{
    [Inject]
    public IFacebookConnectionDialog View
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
    public ConnectFacebookRequestSignal ConnectFacebookRequestSignal
    {
        get;
        set;
    }

    [Inject]
    public ConnectFacebookSuccessSignal ConnectFacebookSuccessSignal
    {
        get;
        set;
    }

    [Inject]
    public ConnectFacebookFailureSignal ConnectFacebookFailureSignal
    {
        get;
        set;
    }

    [Inject]
    public FacebookConnectDialogSuccessSignal FacebookConnectDialogSuccessSignal
    {
        get;
        set;
    }

    [Inject]
    public FacebookConnectDialogCloseSignal FacebookConnectDialogCloseSignal
    {
        get;
        set;
    }

    [Inject]
    public FacebookConnectDialogFailureSignal FacebookConnectDialogFailureSignal
    {
        get;
        set;
    }
    [Inject]
    public IGameModeModel GameModeModel
    {
        get;
        set;
    }

    /// <summary>
    /// Copied from FacebookConnectionDialogVO. When true, a success closes the dialog instead of
    /// showing the Success state.
    /// </summary>
    private bool _hideSuccess;
   
    /// <summary>
    /// Result of the most recent attempt, passed on when the dialog closes. It is false until a
    /// success arrives and is reset by a later failure.
    /// </summary>
    private bool _connectSuccess;

    public override void OnRegister()
    {
        this.View.OnCloseButton = new UnityAction(this.OnCloseButton);
        this.View.OnReconnectButton = new UnityAction(this.OnReconnectButton);
        this.View.OnRetryButton = new UnityAction(this.OnReconnectButton);
        this.View.OnConfirmButton = new UnityAction(this.OnCloseButton);
        this.View.State = FacebookConnectionState.Connect;
        this.View.Title = Localize.Text("screen_startGame_connectFacebook");
        this.View.Description = Localize.Text("facebookConnectionSeeFriends_levelMap_description_mobile");
        this.View.ButtonText = Localize.Text("Connect");
        this.ConnectFacebookSuccessSignal.AddListener(OnConnectSuccess);
        this.ConnectFacebookFailureSignal.AddListener(OnConnectFailed);

        // If the dialog was opened with other properties, for example the GenericUIPropertiesVO
        // used by the lives dialog, the defaults stay: no automatic attempt, and the success
        // screen is shown. The automatic attempt runs after the result listeners are added, so its
        // outcome is not missed.
        if (CasualUIManager.Instance.GetProperties(UIDescriptorId.FacebookConnectionDialog) is FacebookConnectionDialogVO)
        {
            FacebookConnectionDialogVO properties = CasualUIManager.Instance.GetProperties<FacebookConnectionDialogVO>(UIDescriptorId.FacebookConnectionDialog);
            _hideSuccess = properties.HideSuccess;
            
            if (properties.AutomaticAttempt)
            {
                OnReconnectButton();
            }
        }
    }

    public override void OnRemove()
    {
        this.ConnectFacebookSuccessSignal.RemoveListener(OnConnectSuccess);
        this.ConnectFacebookFailureSignal.RemoveListener(OnConnectFailed);
    }

    private void OnCloseButton()
    {
        this.CloseDialogSignal.Dispatch(new CloseDialogVO(UIDescriptorId.FacebookConnectionDialog));
        this.FacebookConnectDialogCloseSignal.Dispatch(_connectSuccess);
    }

    /// <summary>
    /// State is set before Title and Description. ButtonText is not set because the Loading state
    /// has no button.
    /// </summary>
    private void OnReconnectButton()
    {
        this.ConnectFacebookRequestSignal.Dispatch();
        this.View.State = FacebookConnectionState.Loading;
        this.View.Title = Localize.Text("dialog_facebookConnectProgress_title");
        this.View.Description = Localize.Text("dialog_facebookConnectProgress_desc");
    }

    private void OnConnectSuccess()
    {
        _connectSuccess = true;  

        // Both branches dispatch FacebookConnectDialogSuccessSignal. With _hideSuccess, it is sent
        // before the dialog closes.
        if (_hideSuccess)
        {
            this.FacebookConnectDialogSuccessSignal.Dispatch();
            this.OnCloseButton();
        }
        else
        {
            this.View.State = FacebookConnectionState.Success;
            this.View.Title = Localize.Text("dialog_facebookConnectSuccess_title");
            this.View.Description = Localize.Text("dialog_facebookConnectSuccess_desc");
            this.View.ButtonText = Localize.Text("dialog_errorGeneral_button");
            this.FacebookConnectDialogSuccessSignal.Dispatch();
        }
    }

    private void OnConnectFailed()
    {
        _connectSuccess = false;

        this.FacebookConnectDialogFailureSignal.Dispatch();

        this.View.State = FacebookConnectionState.Failure;
        this.View.Title = Localize.Text("dialog_facebookConnectFailure_title");
        this.View.Description = Localize.Text("dialog_facebookConnectFailure_desc");
        this.View.ButtonText = Localize.Text("dialog_errorGeneral_button");
    }
}
