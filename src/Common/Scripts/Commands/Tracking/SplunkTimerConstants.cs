/// <summary>
/// Name of the timer used for startup loading.
/// </summary>
public class SplunkTimerConstants
{
	public const string TIMER_STARTUP_LOADING = "startup_loading";
}
