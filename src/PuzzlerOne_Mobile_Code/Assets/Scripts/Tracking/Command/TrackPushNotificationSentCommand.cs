/*
 * Builds a push-notification-sent tracking event from the shared tracking model plus the injected
 * notification id, passes it to the tracking service, and writes a tracking log line. The event
 * object comes from the service's GetEvent and is filled in before Track is called.
 */
using Elroria.Core.Tracking;
using Elroria.Tracking;
using strange.extensions.command.impl;
using com.elroria.ggLog;

public class TrackPushNotificationSentCommand : Command 
{
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }
	[Inject]
	public ITrackingService TrackingService { get; set; }
	[Inject]
	public int PushNotificationId { get; set; }
	
	public override void Execute()
	{
		PushNotificationSent trackingEvent = TrackingService.GetEvent<PushNotificationSent>();

		// The event id is set explicitly here as the literal 68.
		trackingEvent.EventId = 68;
		trackingEvent.ZoneId = TrackingSharedDataModel.ZoneId;
		trackingEvent.GameId = TrackingSharedDataModel.GameId;
		trackingEvent.NetworkId = TrackingSharedDataModel.NetworkId;
		trackingEvent.InstanceId = TrackingSharedDataModel.InstanceId;
		trackingEvent.PlayerId = TrackingSharedDataModel.PlayerId;
		trackingEvent.Date = TrackingSharedDataModel.Date;

		// This is the only field that comes from outside the shared model; it is supplied by the
		// injector for this command.
		trackingEvent.PushNotificationId = PushNotificationId;
		
		TrackingService.Track<PushNotificationSent>( trackingEvent );
		
		GGLog.Log( "Push Notification Sent", LogMessageType.TRACKING );
	}
}
