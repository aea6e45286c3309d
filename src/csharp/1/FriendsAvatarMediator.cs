/*
 * Shows, for one friend's avatar, whether a life can be sent, and sends one on click. On
 * registration and after each send result it finds the friend matching View.User in FriendsModel,
 * then sets the eligibility flag and icons from that friend's SendLifeEligibleSeconds. A click
 * dispatches a send request with the friend's PlatformUserId only when eligible, then subscribes
 * to the result signal.
 */
using System.Collections.Generic;
using com.elroria.ggLog;
using com.elroria.puzzlerone.common.preferences;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


public class FriendsAvatarMediator : Mediator
{

    [Inject]
    public FriendsAvatarView View { get; set; }

    [Inject]
    public FBSendLifeRequestSignal FBSendLifeRequestSignal { get; set; }

    [Inject]
    public IFacebookUserModel FacebookUserModel { get; set; }

    [Inject]
    public IFriendsModel FriendsModel { get; set; }

    private bool _send;
    /// <summary>
    /// Stays false when View.User matches no friend, so clicks then do nothing.
    /// </summary>
    private bool _eligibleForSendLife;

    [Inject]
    public FBSendLifeResultSignal FBSendLifeResultSignal { get; set; }

    public override void OnRegister()
    {
        foreach (PublicPlayerInfo friend in FriendsModel.Friends)
        {
            if (View.User == friend)
            {
                if (IsPlayerEligibleForSendLife(friend.SendLifeEligibleSeconds))
                {
                    _eligibleForSendLife = true;
                    View.SetCanSendLives(true);
                }
                else
                {
                    _eligibleForSendLife = false;
                    View.SetCanSendLives(false);
                }
                // Stops at the first matching friend.
                break;
            }
        }
        View.PanelClickedSignal.AddListener(OnClick);
    }

    public override void OnRemove()
    {
        View.PanelClickedSignal.RemoveListener(OnClick);
        // Removes the result listener that a click may have added.
        FBSendLifeResultSignal.RemoveListener(OnSendLifeResult);
    }

    private void OnClick()
    {
        if (_eligibleForSendLife)
        {
            FBSendLifeRequestSignal.Dispatch(new List<string>(1) { View.User.Credentials.PlatformUserId });
            // The result listener is added only after a request, so results that arrive before any
            // click are not handled here.
            FBSendLifeResultSignal.AddListener(OnSendLifeResult);
        }
    }

    private void OnSendLifeResult()
    {
        // Re-evaluates eligibility from the data FriendsModel holds at the moment the result
        // arrives.
        foreach (PublicPlayerInfo friend in FriendsModel.Friends)
        {
            if (View.User == friend)
            {
                if (IsPlayerEligibleForSendLife(friend.SendLifeEligibleSeconds))
                {
                    _eligibleForSendLife = true;
                    View.SetCanSendLives(true);
                }
                else
                {
                    _eligibleForSendLife = false;
                    View.SetCanSendLives(false);
                }
                break;
            }
        }
    }

    private bool IsPlayerEligibleForSendLife(int sendLifeEligibleSeconds)
    {
        GGLog.Log("sendLifeEligibleSeconds : " + sendLifeEligibleSeconds, LogMessageType.NETWORK);
        // Converts the server value to a timestamp and counts the seconds until it. Zero or fewer
        // seconds means a life can be sent now.
        int timeOfDay = TimeStampUtil.GetCurrentTime(sendLifeEligibleSeconds);
        int secondsTill = TimeStampUtil.GetSecondsTill(timeOfDay);
        GGLog.Log("secondsTill : " + secondsTill, LogMessageType.NETWORK);

        return secondsTill <= 0;
    }
}
