/// <summary>
/// Tracks an invalid session id as event 8000, with only the common fields.
/// </summary>
public class TrackInvalidSessionIdCommand : BaseSplunkTrackingCommand<InvalidSessionIdEvent>
{
	public override InvalidSessionIdEvent Create()
	{
		return new InvalidSessionIdEvent();
	}

	public override void Populate(InvalidSessionIdEvent baseEvent)
	{
		base.Populate(baseEvent);
		baseEvent.EventId = 8000;
	}
}
