/*
 * Connects a highscore row renderer to the rest of the app. It passes in the Facebook image
 * service and turns the row's invite and send-life clicks into Facebook request signals. Each
 * request targets only the clicked row's Facebook id.
 */
using System.Collections.Generic;
using com.elroria.ggLog;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

public class HighScoreListItemRendererMediator : Mediator
{
    [Inject]
    public IHighScoreListItemRenderer View { get; set; }

    [Inject]
    public IFacebookImageService FacebookImageService { get; set; }

    [Inject]
    public FBInviteFriendRequestSignal FBInviteFriendRequestSignal { get; set; }

    [Inject]
    public FBSendLifeRequestSignal FBSendLifeRequestSignal { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }
    
    public override void OnRegister()
    {
        View.InviteFriendsButtonClickedSignal.AddListener(OnInviteButtonClicked);
        View.SendLifeButtonClickedSignal.AddListener(OnSendLifeButtonClicked);
        // Set after the listeners are added; the setter may start an image request at once if the
        // row already has data.
        View.FacebookImageService = FacebookImageService;
    }

    /// <summary>
    /// Wraps the single friend id in a one-element list, the form the send-life signal takes.
    /// </summary>
    private void OnSendLifeButtonClicked(HighScoreListItemVO obj)
    {
        FBSendLifeRequestSignal.Dispatch(new List<string>(1) { obj.FacebookUserId });
    }

    /// <summary>
    /// Sends a one-friend invite tagged "HighscoreList", the same tag the highscores mediator uses
    /// for invites from its friend picker.
    /// </summary>
    private void OnInviteButtonClicked(HighScoreListItemVO obj)
    {
        FBInviteFriendRequestVO fbInviteFriendRequestVo = new FBInviteFriendRequestVO();
        fbInviteFriendRequestVo.SelectedFriends = new List<string>(1){obj.FacebookUserId};
        fbInviteFriendRequestVo.InviteTrigger = "HighscoreList";

        FBInviteFriendRequestSignal.Dispatch(fbInviteFriendRequestVo);
    }

    /// <summary>
    /// Only the two click listeners are removed; the image service reference stays on the view.
    /// </summary>
    public override void OnRemove()
    {
        View.InviteFriendsButtonClickedSignal.RemoveListener(OnInviteButtonClicked);
        View.SendLifeButtonClickedSignal.RemoveListener(OnSendLifeButtonClicked);
    }
}
