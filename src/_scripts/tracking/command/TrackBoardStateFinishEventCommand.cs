/*
 * Records the end of a board attempt. It gathers identity from the shared tracking model, the
 * attempt id from the game tracking model, and play statistics from the board and player models.
 * It computes the derived values (moves left, booster total, playtime, finish type) before
 * tracking the event. It uses the same event id as the start event, and the shared attempt id lets
 * the two be matched.
 */
using Elroria.Tracking;
using strange.extensions.command.impl;
using Elroria.Tracking.Game;
using com.elroria.ggLog;

public class TrackBoardStateFinishEventCommand : Command
{
	[Inject]
	public ITrackingService PuzzlerTrackingService { get; set; }
	[Inject]
	public BoardDataModel BoardDataModel { get; set; }
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }
	[Inject]
	public TrackingGameDataModel TrackingGameDataModel { get; set; }
	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }
	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	public override void Execute()
	{
		EventBoardStateFinish trackingEvent = PuzzlerTrackingService.GetEvent<EventBoardStateFinish>();
		
		trackingEvent.EventId = PuzzlerTrackingConstants.EVENT_ID_BOARD_STATE;
		trackingEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		trackingEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		trackingEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		trackingEvent.GameId = TrackingSharedDataModel.GameId;
		trackingEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		trackingEvent.PlatformId = (int) TrackingSharedDataModel.PlatformId;

		trackingEvent.Attempt_id = TrackingGameDataModel.AttemptId;
		trackingEvent.Timestamp = TrackingSharedDataModel.TimeStamp;
		trackingEvent.Finish_type = GetGameCompleteType();
		// Moves left is the maximum minus the moves made. For example, MovesMax 30 and 22 made
		// gives 8.
		trackingEvent.Moves = BoardDataModel.MovesMax - BoardDataModel.MovesMadeByPlayer;
		trackingEvent.Invalid_moves = BoardDataModel.MovesInvalid;
		// This sums the first three booster slots only. BoosterUse must have at least three
		// entries or indexing throws.
		trackingEvent.Booster_moves = BoardDataModel.BoosterUse[0] + BoardDataModel.BoosterUse[1] + BoardDataModel.BoosterUse[2];
		trackingEvent.Destroyed_blockers = BoardDataModel.DestroyedBlockers;
		trackingEvent.Shuffles = BoardDataModel.Shuffles;
		trackingEvent.Objective_1 = BoardDataModel.ObjectivesLeft;
		trackingEvent.Hints = BoardDataModel.Hints;
		// Real time since startup is converted to milliseconds and StartTime is subtracted, so
		// StartTime must be in milliseconds on the same clock. The result is divided back to
		// seconds and truncated. For example, 125.4 s gives 125400, minus a start of 100000 is
		// 25400, which becomes 25.
		trackingEvent.Total_playtime = (int) ((UnityEngine.Time.realtimeSinceStartup * 1000 - BoardDataModel.StartTime) / 1000) ;
		trackingEvent.Lives = PlayerDataModel.lives;
		// Time to the next life is the number of seconds until lastLife plus livesCooldown, as
		// computed by TimeStampUtil.
		trackingEvent.Time_to_live = TimeStampUtil.GetSecondsTill((int)PlayerDataModel.lastLife + PlayerDataModel.livesCooldown);
		trackingEvent.Is_online = NetworkHandler.IsConnected ? 1 : 0;

		PuzzlerTrackingService.Track<EventBoardStateFinish>( trackingEvent );
		GGLog.Log ("Level Finish", LogMessageType.TRACKING);
	}

	/// <summary>
	/// WON maps to normal and any other finish state maps to fail. The initial cancel value is
	/// always overwritten, so this method never returns cancel.
	/// </summary>
	private EventBoardStateFinish_FinishType GetGameCompleteType()
	{
		EventBoardStateFinish_FinishType finishType = EventBoardStateFinish_FinishType.cancel;
		finishType = BoardDataModel.LevelFinishState == Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.LevelFinishState.WON ? EventBoardStateFinish_FinishType.normal : EventBoardStateFinish_FinishType.fail;
		return finishType;
	}
}
