/// <summary>
/// Sub type of a version-check error (sent as the Splunk event type).
/// </summary>
public enum EVersionCheckEvent
{
}
