namespace Core.Logging
{
    /// <summary>
    /// A named logger of the core modules.
    /// </summary>
    public interface ICoreLogger
    {
        void Debug(string message);

        void Info(string message);

        void Warn(string message);

        void Error(string message);

        void Fatal(string message);
    }
}
