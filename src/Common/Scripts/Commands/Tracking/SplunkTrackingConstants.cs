/// <summary>
/// Fixed game id and source store that Populate stamps on every event.
/// </summary>
public class SplunkTrackingConstants
{
	public const int GameId = 28;
	public const string SourceStore = "Mobile";
}
