/*
 * Reports a push notification open event carrying the injected notification id alongside the
 * shared identity ids and date, then tracks and logs it.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackPushNotificationOpenCommand : Command
{
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

	[Inject]
	public ITrackingService TrackingService { get; set; }

	/// <summary>
	/// Injected by type and copied to PushNotificationId as is; the command does not check that it
	/// matches any notification.
	/// </summary>
	[Inject]
    public int PushNotificationId { get; set; }

	public override void Execute()
	{
		var pushNotificationOpenEvent = TrackingService.GetEvent<PushNotificationOpenAfter>();
		pushNotificationOpenEvent.EventId = 69;
		pushNotificationOpenEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		pushNotificationOpenEvent.GameId = TrackingSharedDataModel.GameId;
		pushNotificationOpenEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		pushNotificationOpenEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		pushNotificationOpenEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		pushNotificationOpenEvent.Date = TrackingSharedDataModel.Date;
		pushNotificationOpenEvent.PushNotificationId = PushNotificationId;

		TrackingService.Track<PushNotificationOpenAfter>(pushNotificationOpenEvent);
		com.elroria.ggLog.GGLog.Log("Push Notification Open", com.elroria.ggLog.LogMessageType.TRACKING);
	}
}
