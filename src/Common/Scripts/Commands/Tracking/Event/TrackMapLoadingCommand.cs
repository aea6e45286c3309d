/// <summary>
/// Tracks a map load, adding the MapLoadingEvent id and the injected DeltaTime to the common
/// fields.
/// </summary>
internal class TrackMapLoadingCommand : BaseSplunkTrackingCommand<MapLoadingEvent>
{
	[Inject]
	public long DeltaTime { get; set; }

	public override void Populate(MapLoadingEvent mapEvent)
	{
		base.Populate(mapEvent);
		mapEvent.EventId = SplunkTrackingIdConstants.MapLoadingEvent;
		mapEvent.DeltaTime = DeltaTime;
	}

	public override MapLoadingEvent Create()
	{
		return new MapLoadingEvent();
	}
}
