/*
 * Records a tutorial step. It fills a TutorialState event from the shared tracking model and an
 * injected tutorial-state value object. The current and previous states are encoded as single
 * integers by GetTutorialStateId. It then tracks the event and logs the state.
 */
using Elroria.Tracking;
using strange.extensions.command.impl;
using Elroria.Tracking.Game;
using Elroria.Core.Tracking;
using com.elroria.ggLog;

public class TrackTutorialStateCommand :  Command {
	
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }
	[Inject]
	public ITrackingService PuzzlerTrackingService { get; set; }
	[Inject]
	public ISessionModel SessionModel { get; set; }
	[Inject]
	public TrackTutorialStateVO TutorialState { get; set; }

	/// <summary>
	/// The id is built by concatenating Level, Step padded to 4 digits and State padded to 3
	/// digits, then parsed as an int. For example, Level 2, Step 15, State 1 gives "2"+"0015"+"001"
	/// = 20015001. A null value object, or text too large for an int, yields 0.
	/// </summary>
	private int GetTutorialStateId(TrackTutorialStateVO trackTutorialStateVo)
	{
		int id = 0;
		if (trackTutorialStateVo != null)
		{
			string idString = string.Format("{0}{1}{2}", trackTutorialStateVo.Level, trackTutorialStateVo.Step.ToString("D4"), ((int)trackTutorialStateVo.State).ToString("D3"));
			int.TryParse(idString, out id);
		}
		return id;
	}

	public override void Execute() {
		Elroria.Core.Tracking.TutorialState trackingEvent = PuzzlerTrackingService.GetEvent<Elroria.Core.Tracking.TutorialState>();
		
		trackingEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		trackingEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		trackingEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		trackingEvent.GameId = TrackingSharedDataModel.GameId;
		trackingEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		trackingEvent.Connection_type = TrackingSharedDataModel.ConnectionTypeId;
		trackingEvent.Accounthash = TrackingSharedDataModel.AccountHash.ToString();
		trackingEvent.Timestamp = TrackingSharedDataModel.TimeStamp;
		trackingEvent.Tutorial_state_id = GetTutorialStateId(TutorialState);
		// A missing previous state yields 0 through the null check in GetTutorialStateId.
		trackingEvent.Previous_tutorial_state_id = GetTutorialStateId(TutorialState.PreviousTutorialStateVo);
		trackingEvent.Client_version = TrackingSharedDataModel.ClientVersion;
		// The session id is fixed at "0" and no attempt id is sent for tutorial events.
		trackingEvent.SessionId = "0";
		trackingEvent.Attempt_id = null;
		trackingEvent.Is_online = TrackingSharedDataModel.IsOnline ? 1 : 0;
		trackingEvent.Step_number = TutorialState.Step;
		trackingEvent.PlatformId = TrackingSharedDataModel.PlatformId;

		PuzzlerTrackingService.Track<Elroria.Core.Tracking.TutorialState>( trackingEvent );
		GGLog.Log ("Tutorial State: " + TutorialState, LogMessageType.TRACKING);
	}
}
