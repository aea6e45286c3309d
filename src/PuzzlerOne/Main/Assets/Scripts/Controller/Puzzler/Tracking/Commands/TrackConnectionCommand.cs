/*
 * Reports a connection event. Identity, account hash, date, language and device type come from the
 * shared tracking model, and every campaign variable is copied across. The timing and network
 * measurement fields are sent as fixed zeros before the event is tracked and logged.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackConnectionCommand : Command
{
    [Inject]
    public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    [Inject]
    public ITrackingService PuzzlerTrackingService { get; set; }

    public override void Execute()
    {
        Elroria.Core.Tracking.Connection connectionEvent = PuzzlerTrackingService.GetEvent<Elroria.Core.Tracking.Connection>();
        connectionEvent.EventId = 2;
        connectionEvent.PlayerId = TrackingSharedDataModel.PlayerId;
        connectionEvent.InstanceId = TrackingSharedDataModel.InstanceId;
        connectionEvent.NetworkId = TrackingSharedDataModel.NetworkId;
        connectionEvent.GameId = TrackingSharedDataModel.GameId;
        connectionEvent.ZoneId = TrackingSharedDataModel.ZoneId;
        connectionEvent.AccountHash = TrackingSharedDataModel.AccountHash.ToString();
        connectionEvent.Date = TrackingSharedDataModel.Date;
        connectionEvent.Lang = TrackingSharedDataModel.Language;
        // Connection and round times are string fields set to "0"; the download rate, bluebox,
        // delay and client time zone are int zeros. None of them is measured here.
        connectionEvent.ConTime = "0";
        connectionEvent.RoundTime = "0";
        connectionEvent.Downloadrate = 0;
        connectionEvent.Bluebox = 0;
        connectionEvent.Delay = 0;
        connectionEvent.ClientTimeZone = 0;
        connectionEvent.DeviceId = TrackingSharedDataModel.DeviceType;
        // Campaign fields are copied unconditionally here, while the first-instance command copies
        // them only when PartnerId is 0 or more. A negative PartnerId is therefore sent as is by
        // this event.
        connectionEvent.PartnerId = TrackingSharedDataModel.CampaignVars.PartnerId;
        connectionEvent.Creative = TrackingSharedDataModel.CampaignVars.Creative;
        connectionEvent.Placement = TrackingSharedDataModel.CampaignVars.Placement;
        connectionEvent.Keyword = TrackingSharedDataModel.CampaignVars.Keyword;
        // The campaign Network value goes to GoogleNetwork, and ChannelId and TrafficSource go to
        // the short Cid and Tid fields.
        connectionEvent.GoogleNetwork = TrackingSharedDataModel.CampaignVars.Network;
        connectionEvent.Lp = TrackingSharedDataModel.CampaignVars.Lp;
        connectionEvent.Cid = TrackingSharedDataModel.CampaignVars.ChannelId;
        connectionEvent.Tid = TrackingSharedDataModel.CampaignVars.TrafficSource;
        connectionEvent.Aid = TrackingSharedDataModel.CampaignVars.Aid;
        connectionEvent.Camp = TrackingSharedDataModel.CampaignVars.Camp;
        connectionEvent.Adgr = TrackingSharedDataModel.CampaignVars.Adgr;
        connectionEvent.Referrer = TrackingSharedDataModel.Referrer;
        PuzzlerTrackingService.Track<Elroria.Core.Tracking.Connection>(connectionEvent);
        com.elroria.ggLog.GGLog.Log("Connection", com.elroria.ggLog.LogMessageType.TRACKING);
    }
}
