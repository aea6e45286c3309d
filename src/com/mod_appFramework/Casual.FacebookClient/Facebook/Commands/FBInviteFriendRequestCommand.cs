/*
 * Sends Facebook invites to the friends selected in the payload and reports the outcome. Execute
 * stamps an invite cooldown for each selected friend, calls InviteFriends with FBResult as the
 * callback, and then persists the cooldowns. When the service returns at least one invited id,
 * FBResult dispatches InviteFBFriendsResponseSignal once with the id list. It then sends one
 * INVITE_SENT tracking event per id, tagged with the payload's trigger.
 */
namespace Casual.GameServices.Facebook.Commands
{
	using Core.Tracking;
	using strange.extensions.command.impl;

	/// <summary>
	/// Do the invite request
	/// </summary>
	public class FBInviteFriendRequestCommand : Command
	{
		[Inject]
        public IFacebookGraphApiService FacebookGraphApiService { get; set; }

        [Inject]
        public FBInviteFriendRequestVO Payload { get; set; }
       
        [Inject]
        public PlayerCooldownsModel PlayerCooldownsModel { get; set; }      

        [Inject]
        public WriteLocalPlayerCooldownsSignal WriteLocalPlayerCooldownsSignal { get; set; }

        [Inject]
		public InviteFBFriendsResponseSignal InviteFBFriendsResponseSignal { get; set; }

		[Inject]
		public TrackFacebookInvitationSignal TrackFacebookInvitationSignal { get; set; }

		[Inject]
		public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

		[Inject]
		public TrackingGameDataModel TrackingGameDataModel { get; set; }       

        public override void Execute()
        {
            string[] inviteFriendsList = new string[this.Payload.SelectedFriends.Count];
            // Computed once, so all friends invited together share one cooldown value.
            var cooldownSeconds = TimeStampUtil.GetCurrentTime(72000);
            for (var i = 0; i < this.Payload.SelectedFriends.Count; i++)
            {                
                inviteFriendsList[i] = this.Payload.SelectedFriends[i];
                // Cooldowns are stored before the invite outcome is known and stay in place even
                // if no ids come back.
                this.PlayerCooldownsModel.SetInviteCooldown(this.Payload.SelectedFriends[i], cooldownSeconds);
            }

            this.FacebookGraphApiService.InviteFriends(inviteFriendsList, this.FBResult);
            this.WriteLocalPlayerCooldownsSignal.Dispatch();
        }

        private void FBResult(FBAppRequestResultVO obj)
        {
            // A null result, a null id list or an empty one produces no response signal and no
            // tracking events.
            if (obj != null && obj.FacebookUserIds != null && obj.FacebookUserIds.Count > 0)
            {
                this.InviteFBFriendsResponseSignal.Dispatch(obj.FacebookUserIds);

                foreach (var facebookUserId in obj.FacebookUserIds)
                {
                    var vo = new TrackFacebookInvitationVO();
                    vo.Action = "INVITE_SENT";
                    vo.InviterExternalId = this.TrackingSharedDataModel.UserExternalUserId;
                    vo.InviterPlayerId = this.TrackingSharedDataModel.PlayerId;
                    vo.InviteeExternalId = facebookUserId;
                    vo.InviterLevel = this.TrackingGameDataModel.PlayerLevel;
                    vo.Trigger = this.Payload.InviteTrigger;
                    this.TrackFacebookInvitationSignal.Dispatch(vo);
                }
            }
        }
    }
}
