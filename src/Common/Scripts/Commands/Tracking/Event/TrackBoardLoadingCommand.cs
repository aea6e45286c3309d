/// <summary>
/// Tracks a board load: stamps the common fields, then sets the BoardLoadingEvent id plus the
/// injected DeltaTime and LevelName.
/// </summary>
internal class TrackBoardLoadingCommand : BaseSplunkTrackingCommand<BoardLoadingEvent>
{
	[Inject]
	public long DeltaTime { get; set; }

	[Inject]
	public string LevelName { get; set; }

	public override void Populate(BoardLoadingEvent mapEvent)
	{
		base.Populate(mapEvent);
		mapEvent.EventId = SplunkTrackingIdConstants.BoardLoadingEvent; 
		mapEvent.DeltaTime = DeltaTime;
		mapEvent.LevelName = LevelName;
	}

	public override BoardLoadingEvent Create()
	{
		return new BoardLoadingEvent();
	}
}
