/*
 * Records a shop click. It combines the identity fields from the shared tracking model, the shop
 * session data from the payment-shop model, and the click parameters from an injected value
 * object. It then sends the filled event through the tracking service and logs it.
 */
using Elroria.Tracking;
using strange.extensions.command.impl;
using Elroria.Core.Tracking;
using com.elroria.ggLog;

public class TrackShopClicksCommand : Command 
{
	[Inject]
	public TrackShopClicksVO TrackShopClicksVo { get; set; }
	[Inject]
	public ITrackingService TrackingService { get; set; }
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }
	[Inject]
	public PaymentShopTrackingModel PaymentShopTrackingModel { get; set; }

	public override void Execute() {
		ShopClick trackingEvent = TrackingService.GetEvent<ShopClick>();
		trackingEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		trackingEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		trackingEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		trackingEvent.GameId = TrackingSharedDataModel.GameId;
		trackingEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		trackingEvent.Date = TrackingSharedDataModel.Date;

		// The session id and microtime are held in the model as non-string values and are sent as
		// their ToString text.
		trackingEvent.SessionId = PaymentShopTrackingModel.SessionId.ToString();
		trackingEvent.Microtime = PaymentShopTrackingModel.MicroTime.ToString();
		trackingEvent.ShopId = PaymentShopTrackingModel.ShopId;
		// Only the parameter type and value vary per click; everything else comes from models
		// shared across commands.
		trackingEvent.ParamType = TrackShopClicksVo.ParamType;
		trackingEvent.ParamValue = TrackShopClicksVo.ParamValue;

		TrackingService.Track<ShopClick>( trackingEvent );
		GGLog.Log ("Shop Clicks", LogMessageType.TRACKING);
	}
}
