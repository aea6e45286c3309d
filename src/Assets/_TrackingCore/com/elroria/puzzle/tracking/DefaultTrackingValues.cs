/// <summary>
/// Shared default values for tracking fields: an empty string, false, zero, and a lower bound for
/// integer dates.
/// </summary>
public class DefaultTrackingValues {
	public const string DEFAULT_STRING = "";
	public const bool DEFAULT_BOOLEAN = false;
	public const int DEFAULT_INT = 0;
	public const int MIN_DATE_INT = 1230764400;
}
