/// <summary>
/// Event ids for the loading and network handler error commands.
/// </summary>
public class SplunkTrackingIdConstants
{ 
	public const int StartupLoadingEvent = 66;
	public const int MapLoadingEvent = 67;
	public const int BoardLoadingEvent = 68;
	public const int NetworkHandlerErrorEvent = 69;
}
