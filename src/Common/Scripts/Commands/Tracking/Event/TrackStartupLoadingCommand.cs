/// <summary>
/// Tracks startup loading, adding the StartupLoadingEvent id and the injected DeltaTime to the
/// common event fields.
/// </summary>
internal class TrackStartupLoadingCommand : BaseSplunkTrackingCommand<StartupLoadingEvent>
{
	[Inject]
	public long DeltaTime { get; set; }

	public override void Populate(StartupLoadingEvent startupEvent)
	{
		base.Populate(startupEvent);
		startupEvent.EventId = SplunkTrackingIdConstants.StartupLoadingEvent;
		startupEvent.DeltaTime = DeltaTime;
	}

	public override StartupLoadingEvent Create()
	{
		return new StartupLoadingEvent();
	}
}
