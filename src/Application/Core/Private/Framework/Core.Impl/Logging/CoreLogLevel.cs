namespace Core.Logging
{
    /// <summary>
    /// Input data for available log levels.
    /// </summary>
    public enum CoreLogLevel
    {
        /// <summary>
        /// Implicit values rise from NONE (0) to ALL (6) as verbosity grows.
        /// </summary>
        NONE,

        FATAL,

        ERROR,

        WARN,

        INFO,

        DEBUG,

        ALL
    }
}
