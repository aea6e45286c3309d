/*
 * Connects the message-center panel view to the rest of the game. It listens to the view's button
 * signals and to model updates, decides when the panel is shown or hidden, and pushes messages and
 * connection status back into the view. _hidden mirrors whether the panel is open, and
 * _lastClickedTab lets a second click on the same tab close it. OnRegister hooks up the listeners,
 * fills the view once and starts polling the server for messages every 60 seconds; OnRemove
 * unhooks them and ends the polling loop.
 */
using Com.ElroRia.CasualUI;
using Facebook.Unity;
using strange.extensions.mediation.impl;
using System.Collections;
using UnityEngine;
using MediatorBase = strange.extensions.mediation.impl.Mediator;

public class MessageCenterPanelViewMediator : MediatorBase
{
    /// <summary>
    /// NULL is the first member and therefore the default value, meaning no tab has been clicked
    /// yet.
    /// </summary>
    private enum TypeTab
    {
        NULL, MESSAGES, FRIENDS, SETTINGS
    }

    private TypeTab _lastClickedTab;

    /// <summary>
    /// Starts true, matching a panel that begins faded out; updated every time this class shows or
    /// hides the panel.
    /// </summary>
    private bool _hidden = true;
    /// <summary>
    /// Keeps the loop in GetRemoteMessages running; cleared in OnRemove.
    /// </summary>
    private bool _registered;

    [Inject]
    public IMessageCenterPanelView View { get; set; }

    [Inject]
    public MessagesModelUpdatedSignal MessagesModelUpdatedSignal { get; set; }

    [Inject]
    public IMessagesModel MessagesModel { get; set; }

    [Inject]
    public AcceptAllMessagesSignal AcceptAllMessagesSignal { get; set; }

    [Inject]
    public ReadAllMessagesSignal ReadAllMessagesSignal { get; set; }

    [Inject]
    public OpenDialogSignal OpenDialogSignal { get; set; }

    [Inject]
    public FBInviteFriendRequestSignal FBInviteFriendRequestSignal { get; set; }

    [Inject]
    public FacebookConnectDialogSuccessSignal FacebookConnectDialogSuccessSignal { get; set; }

    [Inject]
    public FacebookConnectDialogCloseSignal FacebookConnectDialogCloseSignal { get; set; }

    [Inject]
    public IGameModeModel GameModeModel { get; set; }

    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    /// <summary>
    /// The view is filled from the current model right away, before the first server request has
    /// returned.
    /// </summary>
    public override void OnRegister()
    {
        _registered = true;
        View.MessageCenterClickedSignal.AddListener(OnMessageCenterClicked);
        View.FriendsClickedSignal.AddListener(OnFriendsClicked);
        View.SettingsClickedSignal.AddListener(OnSettingsClicked);
        View.BlockerClickedSignal.AddListener(OnBlockerClicked);
        View.AcceptAllButtonClickedSignal.AddListener(OnAcceptAllButtonClicked);
        View.ConnectClickedSignal.AddListener(OnConnectClicked);
        MessagesModelUpdatedSignal.AddListener(OnUpdateMessages);
        UpdateMessage();
        StartCoroutine(GetRemoteMessages());
    }

    /// <summary>
    /// Sends a single GET_MESSAGES request with an empty attachment; used when the message tab is
    /// clicked.
    /// </summary>
    void requestTheMessages ()
    {
        NetworkAttachable attachable = new NetworkAttachable ();
        NetworkHandler.Request (Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands.CoreCommands.GET_MESSAGES, attachable);
    }

    /// <summary>
    /// The first request goes out immediately and then one every 60 s. _registered is checked only
    /// after each wait, so after OnRemove the loop ends at its next wake without sending another
    /// request.
    /// </summary>
    public IEnumerator GetRemoteMessages()
    {
        do
        {
            NetworkAttachable attachable = new NetworkAttachable();

            NetworkHandler.Request(Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands.CoreCommands.GET_MESSAGES, attachable);

            yield return new WaitForSeconds(60.0f);
        } while (_registered);
    }

    /// <summary>
    /// Also drops the one-shot Facebook dialog listeners that OnConnectClicked may have added.
    /// </summary>
    public override void OnRemove()
    {
        View.MessageCenterClickedSignal.RemoveListener(OnMessageCenterClicked);
        View.FriendsClickedSignal.RemoveListener(OnFriendsClicked);
        View.SettingsClickedSignal.RemoveListener(OnSettingsClicked);
        View.BlockerClickedSignal.RemoveListener(OnBlockerClicked);
        View.AcceptAllButtonClickedSignal.RemoveListener(OnAcceptAllButtonClicked);
        View.ConnectClickedSignal.RemoveListener(OnConnectClicked);
        FacebookConnectDialogSuccessSignal.RemoveListener(OnUpdateMessages);
        FacebookConnectDialogCloseSignal.RemoveListener(OnFacebookDialogClose);
        MessagesModelUpdatedSignal.RemoveListener(OnUpdateMessages);
        _registered = false;
    }

    /// <summary>
    /// Removes the success listener in case it never fired; an unsuccessful close also hides the
    /// panel.
    /// </summary>
    private void OnFacebookDialogClose(bool success)
    {
        FacebookConnectDialogSuccessSignal.RemoveListener(OnUpdateMessages);

        if (!success)
        {
            View.HidePanel();
            _hidden = true;
        }
    }

    //
    // CALLBACKS
    //

    private void OnMessageCenterClicked()
    {
        // A click while hidden shows the panel. A click while open marks all messages read, and
        // also hides the panel if the message tab was the last one clicked. For example: hidden →
        // shown; clicked again → read and hidden; open on Settings → read, and the panel stays
        // open on messages.
        requestTheMessages ();

        View.OpenMessageCenter();        

        if (_hidden)
        {
            View.ShowPanel();
            _hidden = false;
        }
        else
        {
            if (_lastClickedTab == TypeTab.MESSAGES)
            {
                View.HidePanel();
                _hidden = true;
            }
            ReadAllMessagesSignal.Dispatch();
        }

        _lastClickedTab = TypeTab.MESSAGES;
		UpdateMessage ();
    }

    private void OnFriendsClicked()
    {
        View.OpenFriends();

        // Friends opens a dialog instead of a tab, so an open panel is closed first.
        if (!_hidden)
        {
            View.HidePanel();
            _hidden = true;
        }

        // Offline game mode shows the connection-lost dialog, a missing Facebook login shows the
        // connect dialog, and only a logged-in player gets the friend picker.
        if (GameModeModel.GameMode == EGameMode.Offline)
        {
            OpenDialogSignal.Dispatch(new OpenDialogVO("ConnectionLostDialog"));
        }
        else if (!FB.IsLoggedIn)
        {
            OpenDialogSignal.Dispatch( new OpenDialogVO("FacebookConnectionDialog", new GenericUIPropertiesVO(), true));
        }
        else
        {
            FacebookFriendsDialogVO properties = new FacebookFriendsDialogVO();
            properties.DisplayedCollections = FacebookFriendsType.FRIENDS_PUZZLE | FacebookFriendsType.FRIENDS_NON_PUZZLE;
            properties.Title = Localize.Text("invite_inviteMultiFriendSelectorDialog_title");
            properties.Description = Localize.Text("invite_inviteMultiFriendSelectorDialog_desc");
            // An invite request is sent only when at least one friend was selected, tagged with
            // the trigger "InvDialog".
            properties.OnUsersSelected = (friends) =>
            {
                if (friends.Count > 0)
                {
                    FBInviteFriendRequestVO vo = new FBInviteFriendRequestVO();
                    vo.SelectedFriends = friends;
                    vo.InviteTrigger = "InvDialog";
                    FBInviteFriendRequestSignal.Dispatch(vo);
                }
            };
            properties.ShowHearts = false;

            OpenDialogVO dialogVo = new OpenDialogVO("FacebookFriendsDialog", properties, true);
            OpenDialogSignal.Dispatch(dialogVo);

            _lastClickedTab = TypeTab.MESSAGES;
        }
    }

    private void OnSettingsClicked()
    {
        // View.OpenSettings already shows the panel, so on a repeat click the HidePanel below is
        // what closes it.
        View.OpenSettings();

        // Same toggle as the message tab: show when hidden, hide when Settings was the last tab
        // clicked, otherwise just switch tabs.
        if (_hidden)
        {
            View.ShowPanel();
            _hidden = false;
        }
        else if (_lastClickedTab == TypeTab.SETTINGS)
        {
            View.HidePanel();
            _hidden = true;
        }

        _lastClickedTab = TypeTab.SETTINGS;
    }

    private void OnBlockerClicked()
    {
        // A click while hidden does nothing, which keeps _hidden in step with the view.
        if (!_hidden)
        {
            View.HidePanel();
            _hidden = true;
        }
    }

    private void OnConnectClicked()
    {
        // This checks the live network connection, while OnFriendsClicked checks the game mode.
        // When connected and already logged in, nothing happens.
        if (!NetworkHandler.IsConnected)
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), true), true);
        }
        else if (!FB.IsLoggedIn)
        {
            // Both listeners are added once, before the dialog opens: success refreshes the
            // messages and the badge, and close hides the panel on failure.
            FacebookConnectDialogSuccessSignal.AddOnce(OnUpdateMessages);
            FacebookConnectDialogCloseSignal.AddOnce(OnFacebookDialogClose);

            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("FacebookConnectionDialog", new GenericUIPropertiesVO(), true), true);
        }
    }

    private void OnAcceptAllButtonClicked()
    {
        AcceptAllMessagesSignal.Dispatch();
    }

    //
    // HELPERS
    //

    private void OnUpdateMessages()
    {
        // Refreshes the list and the status first, then the unread badge, which only shows when
        // Facebook is logged in.
        UpdateMessage();
		View.UpdateUnreadMessagesCount(MessagesModel.GetUnreadMessageCount(), FB.IsLoggedIn);
    }

    private void UpdateMessage()
    {
        // Being offline takes priority over the Facebook state; a null status text while logged in
        // hides the status labels.
        View.Messages = MessagesModel.GetMessages();
        if (!NetworkHandler.IsConnected)
        {
            View.IsOffline = true;
            View.StatusText = Localize.Text("messageCenter_goOnlineToLoad_desc_mobile");
        }
        else
        {
            View.IsFacebookConnected = FB.IsLoggedIn;
            View.StatusText = FB.IsLoggedIn ? null : Localize.Text("messageCenter_connectFacebook_desc_mobile");
        }
    }
}
