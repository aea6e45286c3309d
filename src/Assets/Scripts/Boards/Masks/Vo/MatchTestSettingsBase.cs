/// <summary>
/// Plain settings for a match test: priority, activation effect ID, shape ID and quick-test flag.
/// </summary>
public class MatchTestSettingsBase
{
	public MatchTestSettingsBase()
	{
	}

	public int Priority { get; set; }
	public string ActivationEffectId { get; set; }
	public bool QuickMatchTestRequired { get; set; }
	public string ShapeId { get; set; }
}
