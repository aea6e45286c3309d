/*
 * Reports a click into the payment shop. Identity, date, connection type and device come from the
 * shared tracking model, and session and store ids come from the shop tracking model. The injected
 * click source id is copied in before the event is tracked and logged.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackGamePaymentShopClickCommand : Command
{
	/// <summary>
	/// Injected by type; the value is written to ClickSourceId unchanged, with no check on its
	/// range.
	/// </summary>
	[Inject]
	public int ClickSourceId { get; set; }

	[Inject]
	public ITrackingService TrackingService { get; set; }

	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

	[Inject]
	public PaymentShopTrackingModel PaymentShopTrackingModel { get; set; }

	public override void Execute()
	{
		var gamePaymentShopClickEvent = TrackingService.GetEvent<GamePaymentshopClick> ();
		gamePaymentShopClickEvent.PlayerId = TrackingSharedDataModel.PlayerId; 
		gamePaymentShopClickEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		gamePaymentShopClickEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		gamePaymentShopClickEvent.GameId = TrackingSharedDataModel.GameId;
		gamePaymentShopClickEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		gamePaymentShopClickEvent.Date = TrackingSharedDataModel.Date;
		gamePaymentShopClickEvent.ConnectionType = TrackingSharedDataModel.ConnectionTypeId;
		gamePaymentShopClickEvent.ClickSourceId = ClickSourceId; 

		// The shop session id is stored in string form on this event.
		gamePaymentShopClickEvent.SessionId = PaymentShopTrackingModel.SessionId.ToString();
        gamePaymentShopClickEvent.StoreId = PaymentShopTrackingModel.StoreId;
		gamePaymentShopClickEvent.DeviceId = TrackingSharedDataModel.DeviceType;

		TrackingService.Track<GamePaymentshopClick>(gamePaymentShopClickEvent);
        com.elroria.ggLog.GGLog.Log("Game Payment Shop Click", com.elroria.ggLog.LogMessageType.TRACKING);
	}
}
