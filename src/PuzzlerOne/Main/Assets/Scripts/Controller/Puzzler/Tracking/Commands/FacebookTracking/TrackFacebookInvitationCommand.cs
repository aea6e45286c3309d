/*
 * Reports a Facebook invitation by merging two sources into one event. The shared tracking model
 * supplies the game, instance, network and zone ids for the event itself and for both sender and
 * receiver. The injected invitation value object supplies who invited whom, the inviter's level,
 * and the action, trigger and refer method.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackFacebookInvitationCommand : Command
{
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

	[Inject]
	public ITrackingService PuzzlerTrackingService { get; set; }

	/// <summary>
	/// Carries the per-invitation data and must be non-null when Execute runs, because every
	/// inviter and invitee field is read from it without a check.
	/// </summary>
	[Inject]
	public TrackFacebookInvitationVO TrackFacebookInvitationVo { get; set; }

	public override void Execute()
	{
		var facebookInvitation = PuzzlerTrackingService.GetEvent<Invitation>();
		facebookInvitation.EventId = 97;
		facebookInvitation.PlayerId = TrackingSharedDataModel.PlayerId;
		facebookInvitation.InstanceId = TrackingSharedDataModel.InstanceId;
		facebookInvitation.NetworkId = TrackingSharedDataModel.NetworkId; 
		facebookInvitation.GameId = TrackingSharedDataModel.GameId;
		facebookInvitation.ZoneId = TrackingSharedDataModel.ZoneId;
		facebookInvitation.Sender_game_id = TrackingSharedDataModel.GameId;
		facebookInvitation.Sender_instance_id = TrackingSharedDataModel.InstanceId;
		facebookInvitation.Sender_level = TrackFacebookInvitationVo.InviterLevel;
		facebookInvitation.Sender_network_id = TrackingSharedDataModel.NetworkId;
		facebookInvitation.Sender_zone_id = TrackingSharedDataModel.ZoneId;
		// Receiver ids come from the same shared model as the sender ids, so both sides carry this
		// client's game, instance, network and zone values.
		facebookInvitation.Receiver_game_id = TrackingSharedDataModel.GameId;
		facebookInvitation.Receiver_instance_id = TrackingSharedDataModel.InstanceId;
		facebookInvitation.Receiver_network_id = TrackingSharedDataModel.NetworkId;
		facebookInvitation.Receiver_zone_id = TrackingSharedDataModel.ZoneId;
		facebookInvitation.Sender_player_id = TrackFacebookInvitationVo.InviterPlayerId; 
		facebookInvitation.External_inviter_id = TrackFacebookInvitationVo.InviterExternalId;
		facebookInvitation.Receiver_player_id = TrackFacebookInvitationVo.InviteePlayerId;
		facebookInvitation.External_invited_id = TrackFacebookInvitationVo.InviteeExternalId;
		facebookInvitation.Date = TrackingSharedDataModel.Date;
		facebookInvitation.Action = TrackFacebookInvitationVo.Action;
		facebookInvitation.Trigger = TrackFacebookInvitationVo.Trigger;
		facebookInvitation.Refer_method = TrackFacebookInvitationVo.ReferMethod;

		PuzzlerTrackingService.Track<Invitation> (facebookInvitation);
        com.elroria.ggLog.GGLog.Log("Facebook Invitation", com.elroria.ggLog.LogMessageType.TRACKING);
	}
}
