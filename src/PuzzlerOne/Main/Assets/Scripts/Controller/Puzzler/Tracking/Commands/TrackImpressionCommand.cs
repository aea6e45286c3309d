/*
 * Reports an impression. Instance, network, game and zone ids, account hash, date, language, the
 * referrer and a subset of campaign variables are copied from the shared tracking model before the
 * event is tracked and logged.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackImpressionCommand : Command
{
    [Inject]
    public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    [Inject]
    public ITrackingService PuzzlerTrackingService { get; set; }

    public override void Execute()
    {
        Impression impressionEvent = PuzzlerTrackingService.GetEvent<Impression>();
        impressionEvent.EventId = 8;
        impressionEvent.InstanceId = TrackingSharedDataModel.InstanceId;
        impressionEvent.NetworkId = TrackingSharedDataModel.NetworkId;
        impressionEvent.GameId = TrackingSharedDataModel.GameId;
        impressionEvent.ZoneId = TrackingSharedDataModel.ZoneId;
        impressionEvent.AccountHash = TrackingSharedDataModel.AccountHash.ToString();
        impressionEvent.Date = TrackingSharedDataModel.Date;
        impressionEvent.Lang = TrackingSharedDataModel.Language;
        // Only PartnerId, Creative, Lp and Aid are carried by this event, fewer campaign fields
        // than the connection event copies.
        impressionEvent.PartnerId = TrackingSharedDataModel.CampaignVars.PartnerId;
        impressionEvent.Creative = TrackingSharedDataModel.CampaignVars.Creative;
        impressionEvent.Lp = TrackingSharedDataModel.CampaignVars.Lp;
        impressionEvent.Aid = TrackingSharedDataModel.CampaignVars.Aid;
        impressionEvent.Referrer = TrackingSharedDataModel.Referrer;
        // IpLong is always sent as 0; no address is looked up here.
        impressionEvent.IpLong = 0;
        PuzzlerTrackingService.Track<Impression>(impressionEvent);
        com.elroria.ggLog.GGLog.Log("Impression", com.elroria.ggLog.LogMessageType.TRACKING);
    }
}
