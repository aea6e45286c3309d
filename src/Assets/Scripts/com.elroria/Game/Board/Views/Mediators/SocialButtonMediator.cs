/*
 * The social button view re-raises presses as an event, and the mediator checks conditions in
 * order. With no network connection it opens the connection-lost dialog, and without a Facebook
 * login it opens the Facebook connect dialog. Otherwise it opens the friends dialog set up for
 * invites, and any friends chosen there are dispatched through FBInviteFriendRequestSignal.
 */
using Assets.Scripts.com.elroria.Game.Board.Views;
using Com.ElroRia.CasualUI;
using Facebook.Unity;
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.com.elroria.Game.Board.Views {
	public class SocialButtonView : View {
		/// <summary>
		/// The empty delegate lets OnPressedDispatcher raise the event even when nothing has
		/// subscribed.
		/// </summary>
		public event System.Action OnPressed = delegate { };
		public void OnPressedDispatcher() {
			this.OnPressed();
		}
	}
}

public class SocialButtonMediator : Mediator {
    [Inject]
	public SocialButtonView View { get; set; }

	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	[Inject]
	public OpenDialogSignal OpenDialogSignal { get; set; }

	[Inject]
	public FBInviteFriendRequestSignal FBInviteFriendRequestSignal { get; set; }

	[Inject]
	public FacebookConnectDialogSuccessSignal FacebookConnectDialogSuccessSignal { get; set; }

	[Inject]
	public FacebookConnectDialogCloseSignal FacebookConnectDialogCloseSignal { get; set; }

	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	[Inject]
	public IGameModeModel GameModeModel { get; set; }

   
	public override void OnRegister() {
        View.OnPressed += OnViewPressed;
		
    }

    public override void OnRemove() {
        View.OnPressed -= OnViewPressed;
    }

    private void OnViewPressed() {
		// Connectivity is checked before login, so an offline player sees the connection message
		// rather than the login prompt.
		if (!NetworkHandler.IsConnected)
		{
			CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), true), true);
			return;
		}
		if (!FB.IsLoggedIn)
		{
			CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("FacebookConnectionDialog", new GenericUIPropertiesVO(), true), true);
			return;
		}
		var uiProperties = new FacebookFriendsDialogVO();
		uiProperties.DisplayedCollections = DisplayCollectionEnum.ALL_WITHOUT_COLLECTIONS;
		uiProperties.Title = Localize.Text("multiFriendSelector_inviteFriends_title");
		uiProperties.Description = Localize.Text("");
		uiProperties.SelectionResult = FacebookFriendsDialogVO.SelectionResultEnum.INVITE;
		// Runs when the dialog reports its selected users. An empty selection sends no invite
		// request.
		uiProperties.OnUsersSelected = delegate (List<string> friends) {
			if (friends.Count > 0)
			{
				FBInviteFriendRequestVO vo = new FBInviteFriendRequestVO();
				vo.SelectedFriends = friends;
				vo.InviteTrigger = "InvDialog";
				FBInviteFriendRequestSignal.Dispatch(vo);
			}
		};
		uiProperties.ShowHearts = false;
		var descriptor = new OpenDialogVO("FacebookFriendsDialog", uiProperties, true);
		CasualUIManager.Instance.CreateWindowFromDescriptor(descriptor, true);
	}

}
