/// <summary>
/// Values fixed when the client is built: its version, the versions of the level map and monetization
/// data it ships, and the last level of the shipped map.
/// </summary>
public static class BuildConstants
{
	public const int BuildVersion = 1;

	public const int LevelMapVersion = 1;

	public const int MonetizationVersion = 1;

	public const int MaxLevel = 100;
}
