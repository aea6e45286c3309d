/*
 * Records the start of a board attempt. It combines identity and external-network fields from the
 * shared tracking model, the attempt id from the game tracking model, and level and board details
 * from an injected value object, then tracks the event and logs it.
 */
using Elroria.Tracking;
using strange.extensions.command.impl;
using Elroria.Tracking.Game;
using com.elroria.ggLog;

public class TrackBoardStateStartEventCommand : Command
{
	[Inject]
	public ITrackingService PuzzlerTrackingService { get; set; }
	[Inject]
	public TrackBoardStartEventVO TrackBoardStartEventVo { get; set; }
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }
	[Inject]
	public TrackingGameDataModel TrackingGameDataModel { get; set; }

	public override void Execute()
	{
		EventBoardStateStart trackingEvent = PuzzlerTrackingService.GetEvent<EventBoardStateStart>();
		
		// The same event id is used by the finish event; the two are told apart by their event
		// classes.
		trackingEvent.EventId = PuzzlerTrackingConstants.EVENT_ID_BOARD_STATE;
		trackingEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		trackingEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		trackingEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		trackingEvent.GameId = TrackingSharedDataModel.GameId;
		trackingEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		trackingEvent.Externalnetwork_id = TrackingSharedDataModel.ExternalNetworkId;
		trackingEvent.User_external_id = TrackingSharedDataModel.UserExternalUserId;

		// This attempt id is also what the finish event reads, so both refer to the same attempt
		// while the model holds it.
		trackingEvent.Attempt_id = TrackingGameDataModel.AttemptId;
		trackingEvent.Timestamp = TrackingSharedDataModel.TimeStamp;
		// The level ordinal, board id, board version and seed all come from the value object
		// passed to this command.
		trackingEvent.Game_level = TrackBoardStartEventVo.LevelOrdinal;
		trackingEvent.Board_id = TrackBoardStartEventVo.BoardId;
		trackingEvent.Board_version = TrackBoardStartEventVo.BoardVersion;
		trackingEvent.Game_level_seed = TrackBoardStartEventVo.GameLevelSeed;

		PuzzlerTrackingService.Track<EventBoardStateStart>( trackingEvent );
		GGLog.Log ("Level Start", LogMessageType.TRACKING);
	}
}
