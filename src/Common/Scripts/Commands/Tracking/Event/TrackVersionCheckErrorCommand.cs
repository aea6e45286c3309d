/// <summary>
/// Tracks a version check error as event 5000, with the EVersionCheckEvent value cast to int as
/// EventType and the injected message as ErrorMessage.
/// </summary>
public class TrackVersionCheckErrorCommand : BaseSplunkTrackingCommand<VersionCheckErrorEvent>
{
	[Inject]
	public EVersionCheckEvent VersionCheckEvent { get; set; }

	[Inject]
	public string Message { get; set; }

	public override void Populate(VersionCheckErrorEvent startupEvent)
	{
		base.Populate(startupEvent);
		startupEvent.EventId = 5000;
		startupEvent.EventType = (int)VersionCheckEvent;
		startupEvent.ErrorMessage = Message;
	}

	public override VersionCheckErrorEvent Create()
	{
		return new VersionCheckErrorEvent();
	}
}
