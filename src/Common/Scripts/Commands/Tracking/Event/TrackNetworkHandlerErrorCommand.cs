/// <summary>
/// Tracks a network handler error, setting the NetworkHandlerErrorEvent id and using the injected
/// Error string as the message.
/// </summary>
internal class TrackNetworkHandlerErrorCommand : BaseSplunkTrackingCommand<NetworkHandlerErrorEvent>
{
	[Inject]
	public string Error { get; set; }

	public override void Populate(NetworkHandlerErrorEvent offlineBatchEvent)
	{
		base.Populate(offlineBatchEvent);
		offlineBatchEvent.EventId = SplunkTrackingIdConstants.NetworkHandlerErrorEvent;
		offlineBatchEvent.ErrorMessage = Error;
	}

	public override NetworkHandlerErrorEvent Create()
	{
		return new NetworkHandlerErrorEvent();
	}
}
