/*
 * Fills the BannerCrossPromotion record from the shared tracking model, the injected banner action
 * and the Facebook user model, then passes it to the tracking service. Because ZoneId is assigned,
 * the optional zone field is always included when the record is serialized.
 */
using Elroria.Tracking;
using strange.extensions.command.impl;
using Elroria.Core.Tracking;
using com.elroria.ggLog;

public class TrackBannerCrossPromotionCommand : Command {

	[Inject]
	public BannerActionType BannerActionType { get; set; }
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }
	[Inject]
	public ITrackingService PuzzlerTrackingService { get; set; }
	[Inject]
	public IFacebookUserModel FacebookUserModel { get; set; }

	public override void Execute() {
		Elroria.Tracking.BannerCrossPromotion trackingEvent = PuzzlerTrackingService.GetEvent<Elroria.Tracking.BannerCrossPromotion>();
		
		// This repeats the 952 that the record's default constructor already sets.
		trackingEvent.EventId = 952;
		trackingEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		trackingEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		trackingEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		trackingEvent.GameId = TrackingSharedDataModel.GameId;
		// Assigning ZoneId sets the record's presence flag, so field 6 is written.
		trackingEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		trackingEvent.Timestamp = TrackingSharedDataModel.TimeStamp;
		// Creative and location are fixed literals for every event this command sends.
		trackingEvent.Creative = "ALL_MOBILE";
		trackingEvent.Location= "client";
		trackingEvent.Store_id = TrackingSharedDataModel.StoreType;
		trackingEvent.Actiontype_id = BannerActionType;
		// A null platform user id becomes an empty string, so Facebook_id is never null when the
		// record is written.
		trackingEvent.Facebook_id = FacebookUserModel.PlatformUserId ?? string.Empty;

		PuzzlerTrackingService.Track<Elroria.Tracking.BannerCrossPromotion>( trackingEvent );
		GGLog.Log ("Crosspromotion Banner: " + BannerActionType, LogMessageType.TRACKING);
	}
}
