/*
 * Reports a Facebook interaction. The shared identity ids are written twice, once as the event's
 * own ids and once as the sender ids. The injected state id is copied in before the event is
 * tracked and logged.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackFacebookInteractionCommand : Command
{
	[Inject]
    public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

	[Inject]
	public ITrackingService PuzzlerTrackingService { get; set; }

	/// <summary>
	/// Injected by type like the other members; its value goes into State_id unchanged, with no
	/// range check.
	/// </summary>
	[Inject]
	public int FacebookInteractionStateId { get; set; }

	public override void Execute()
	{
		var facebookInteraction = PuzzlerTrackingService.GetEvent<Interaction> ();
		facebookInteraction.EventId = 100;
		facebookInteraction.ZoneId = TrackingSharedDataModel.ZoneId;
		facebookInteraction.GameId = TrackingSharedDataModel.GameId;
		facebookInteraction.NetworkId = TrackingSharedDataModel.NetworkId;
		facebookInteraction.InstanceId = TrackingSharedDataModel.InstanceId;
		facebookInteraction.PlayerId = TrackingSharedDataModel.PlayerId;
        facebookInteraction.Sender_zone_id = TrackingSharedDataModel.ZoneId;
		facebookInteraction.Sender_game_id = TrackingSharedDataModel.GameId;
		facebookInteraction.Sender_network_id = TrackingSharedDataModel.NetworkId;
		facebookInteraction.Sender_instance_id = TrackingSharedDataModel.InstanceId;
		facebookInteraction.Sender_player_id = TrackingSharedDataModel.PlayerId;
		// Date, not TimeStamp, is the time field this event type carries.
		facebookInteraction.Date = TrackingSharedDataModel.Date;
		facebookInteraction.State_id = FacebookInteractionStateId;

		PuzzlerTrackingService.Track<Interaction>(facebookInteraction);
        com.elroria.ggLog.GGLog.Log("Facebook Interaction", com.elroria.ggLog.LogMessageType.TRACKING);
	}
}
