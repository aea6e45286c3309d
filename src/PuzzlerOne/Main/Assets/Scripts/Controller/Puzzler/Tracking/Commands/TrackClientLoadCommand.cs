/*
 * Startup command that reports a client-load event. After running the base startup step, it fills
 * a ClientLoad event from the shared tracking model, including language, distributor, version
 * date, website and referrer, then tracks and logs it.
 */
using Elroria.Core.Tracking;

public class TrackClientLoadCommand : BaseStartupCommand
{
    [Inject]
    public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    [Inject]
    public ITrackingService PuzzlerTrackingService { get; set; }

    public override void Execute()
    {
        // Name is assigned before base.Execute runs, so the base startup logic already sees this
        // command's name.
        this.Name = "TrackClientLoadCommand";
        base.Execute();

        ClientLoad clientLoadEvent = PuzzlerTrackingService.GetEvent<ClientLoad>();
        clientLoadEvent.EventId = 30;
        clientLoadEvent.InstanceId = TrackingSharedDataModel.InstanceId;
        clientLoadEvent.NetworkId = TrackingSharedDataModel.NetworkId;
        clientLoadEvent.GameId = TrackingSharedDataModel.GameId;
        clientLoadEvent.ZoneId = TrackingSharedDataModel.ZoneId;
        // AccountHash is sent in its string form.
        clientLoadEvent.AccountHash = TrackingSharedDataModel.AccountHash.ToString();
        clientLoadEvent.Date = TrackingSharedDataModel.Date;
        clientLoadEvent.Lang = TrackingSharedDataModel.Language;
        clientLoadEvent.DistributorId = TrackingSharedDataModel.DistributorId;
        clientLoadEvent.VersionDate = TrackingSharedDataModel.VersionDate;
        clientLoadEvent.WebsiteId = TrackingSharedDataModel.WebsiteId;
        clientLoadEvent.Referrer = TrackingSharedDataModel.Referrer;
        PuzzlerTrackingService.Track<ClientLoad>(clientLoadEvent);
        com.elroria.ggLog.GGLog.Log("Client Load", com.elroria.ggLog.LogMessageType.TRACKING);
    }
}
