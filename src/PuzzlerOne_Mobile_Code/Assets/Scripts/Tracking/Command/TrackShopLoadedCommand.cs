/*
 * Records that the shop was loaded. It fills a ShopLoaded event with the same shared identity and
 * shop-session fields used for shop clicks, plus the device type, then tracks and logs it.
 */
using Elroria.Tracking;
using strange.extensions.command.impl;
using Elroria.Core.Tracking;
using com.elroria.ggLog;

public class TrackShopLoadedCommand : Command 
{
	[Inject]
	public ITrackingService TrackingService { get; set; }
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }
	[Inject]
	public PaymentShopTrackingModel PaymentShopTrackingModel { get; set; }

	public override void Execute() {
		ShopLoaded trackingEvent = TrackingService.GetEvent<ShopLoaded>();
		trackingEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		trackingEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		trackingEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		trackingEvent.GameId = TrackingSharedDataModel.GameId;
		trackingEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		trackingEvent.Date = TrackingSharedDataModel.Date;

		// As with clicks, the session id and microtime go out as strings converted from the
		// model's values.
		trackingEvent.SessionId = PaymentShopTrackingModel.SessionId.ToString();
		trackingEvent.Microtime = PaymentShopTrackingModel.MicroTime.ToString();
		trackingEvent.ShopId = PaymentShopTrackingModel.ShopId;
		// The event's DeviceId field is filled from the shared model's DeviceType.
		trackingEvent.DeviceId = TrackingSharedDataModel.DeviceType;

		TrackingService.Track<ShopLoaded>( trackingEvent );
		GGLog.Log ("Shop Loaded", LogMessageType.TRACKING);
	}
}
