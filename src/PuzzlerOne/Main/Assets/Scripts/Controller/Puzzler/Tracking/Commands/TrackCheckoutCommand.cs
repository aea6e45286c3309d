/*
 * Reports a checkout. Shared identity fields and date come from the tracking model, and the
 * session, microtime and shop id come from the payment shop tracking model. The finished event
 * then goes to Track.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackCheckoutCommand : Command
{
    [Inject]
    public ITrackingService TrackingService { get; set; }

    [Inject]
    public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    [Inject]
    public PaymentShopTrackingModel PaymentShopTrackingModel { get; set; }

    public override void Execute()
    {
        CheckOut checkOut = TrackingService.GetEvent<CheckOut>();
        checkOut.PlayerId = TrackingSharedDataModel.PlayerId;
        checkOut.InstanceId = TrackingSharedDataModel.InstanceId;
        checkOut.NetworkId = TrackingSharedDataModel.NetworkId;
        checkOut.GameId = TrackingSharedDataModel.GameId;
        checkOut.ZoneId = TrackingSharedDataModel.ZoneId;
        checkOut.Date = TrackingSharedDataModel.Date;

        // Session id and microtime are stored as strings on this event, so both are converted with
        // ToString.
        checkOut.SessionId = PaymentShopTrackingModel.SessionId.ToString();
        checkOut.Microtime = PaymentShopTrackingModel.MicroTime.ToString();

        // Order and region ids are fixed at 0 for every checkout sent here.
        checkOut.OrderId = 0;
        checkOut.RegionId = 0;
        checkOut.ShopId = PaymentShopTrackingModel.ShopId;

        TrackingService.Track<CheckOut>(checkOut);
        com.elroria.ggLog.GGLog.Log("Checkout", com.elroria.ggLog.LogMessageType.TRACKING);
    }
}
