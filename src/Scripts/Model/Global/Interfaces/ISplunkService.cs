using Thrift.Protocol;

/// <summary>
/// Timers are matched by name only, so StartTrackingTimer and StopTrackingTimer calls must pass the
/// same string.
/// </summary>
public interface ISplunkService 
{
    /// <summary>
    /// Track the specified logEvent with given eventID / eventType.
    /// </summary>
    /// <param name="logEvent">Log event.</param>
    void Track(BaseSplunkEvent logEvent);

    /// <summary>
    /// Starts a timer / stop watch. This can be used to track how long something is running.
    /// </summary>
    /// <param name="name">Name.</param>
    void StartTrackingTimer(string name);

    /// <summary>
    /// Stops the timer / stop watch. Returns the elapesed time in milliseconds.
    /// </summary>
    /// <returns>The tracking timer.</returns>
    /// <param name="name">Name.</param>
    long StopTrackingTimer(string name);
}
