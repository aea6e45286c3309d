/*
 * Sends a first-instance event at most once per GameState key. It runs only during the first
 * session and uses a preferences flag, keyed by the injected GameState string, to remember that
 * the event was sent. The event is filled from the shared tracking and session models, and
 * campaign fields are added only when PartnerId is not negative.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;
using com.elroria.puzzlerone.common.preferences;

public class TrackFirstInstanceCommand : Command
{
    [Inject]
    public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    [Inject]
    public ITrackingService PuzzlerTrackingService { get; set; }

    [Inject]
    public ISessionModel SessionModel { get; set; }

    /// <summary>
    /// Injected string used both as the preferences key for the sent flag and as the event's
    /// Gamestate value.
    /// </summary>
    [Inject]
    public string GameState { get; set; }

    public override void Execute()
    {
        if (SessionModel.IsFirstSession == false)
        {
            return;
        }

        // A missing key reads as 0, so the event is sent; any non-zero value means it was already
        // sent for this GameState. For example, the first call with key K stores 1 and tracks, and
        // a second call with K returns here.
        if (Preferences.GetInt(GameState, 0) != 0)
        {
            return;
        }

        // The flag is written and Save is called before the event is built, so the guard above
        // stops any later call for this key even if tracking itself goes wrong.
        Preferences.SetInt(GameState, 1);
        Preferences.Save();

        FirstInstance firstInstanceEvent = PuzzlerTrackingService.GetEvent<FirstInstance>();
        firstInstanceEvent.EventId = 4;
        firstInstanceEvent.PlayerId = TrackingSharedDataModel.PlayerId;
        firstInstanceEvent.InstanceId = TrackingSharedDataModel.InstanceId;
        firstInstanceEvent.NetworkId = TrackingSharedDataModel.NetworkId;
        firstInstanceEvent.GameId = TrackingSharedDataModel.GameId;
        firstInstanceEvent.ZoneId = TrackingSharedDataModel.ZoneId;
        firstInstanceEvent.AccountHash = TrackingSharedDataModel.AccountHash.ToString();
        firstInstanceEvent.StoreId = TrackingSharedDataModel.StoreType;
        firstInstanceEvent.Date = TrackingSharedDataModel.Date;
        firstInstanceEvent.Lang = TrackingSharedDataModel.Language;
        firstInstanceEvent.SessionId = SessionModel.SessionId;
        firstInstanceEvent.TutLength = TrackingSharedDataModel.SessionInSeconds;
        firstInstanceEvent.SessionLength = TrackingSharedDataModel.SessionInSeconds;
        firstInstanceEvent.Registered = 1;
        firstInstanceEvent.BuildVersion = 1;
        firstInstanceEvent.Clp = 0;
        firstInstanceEvent.TestId = 0;
        firstInstanceEvent.CaseId = 0;
        firstInstanceEvent.DeleteUserFunnel = 0;
        firstInstanceEvent.DeviceId = TrackingSharedDataModel.DeviceType;
        firstInstanceEvent.ConnectionType = TrackingSharedDataModel.ConnectionTypeId;
        firstInstanceEvent.Gamestate = GameState;

        // Campaign fields are copied only for a PartnerId of 0 or more; with -1 they keep the
        // values GetEvent supplied.
        if (TrackingSharedDataModel.CampaignVars.PartnerId >= 0)
        {
            firstInstanceEvent.PartnerId = TrackingSharedDataModel.CampaignVars.PartnerId;
            firstInstanceEvent.Creative = TrackingSharedDataModel.CampaignVars.Creative;
            firstInstanceEvent.Adgr = TrackingSharedDataModel.CampaignVars.Adgr;
            firstInstanceEvent.Aid = TrackingSharedDataModel.CampaignVars.Aid;
            firstInstanceEvent.Camp = TrackingSharedDataModel.CampaignVars.Camp;
            firstInstanceEvent.Cid = TrackingSharedDataModel.CampaignVars.ChannelId;
            firstInstanceEvent.Lp = TrackingSharedDataModel.CampaignVars.Lp;
            firstInstanceEvent.Tid = TrackingSharedDataModel.CampaignVars.TrafficSource;
        }

        PuzzlerTrackingService.Track(firstInstanceEvent);
        com.elroria.ggLog.GGLog.Log("First Instance: " + GameState, com.elroria.ggLog.LogMessageType.TRACKING);
    }
}
