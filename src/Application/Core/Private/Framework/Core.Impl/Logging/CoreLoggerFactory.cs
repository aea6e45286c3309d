namespace Core.Logging
{
    /// <summary>
    /// Hands out loggers that write to the Unity log, each line headed by its level and the logger name.
    /// </summary>
    public static class CoreLoggerFactory
    {
        public static ICoreLogger GetLogger(string name)
        {
            return new CoreLogger(name);
        }

        public static ICoreLogger GetLogger<T>()
        {
            return GetLogger(typeof(T).FullName);
        }

        private class CoreLogger : ICoreLogger
        {
            private readonly string _name;

            public CoreLogger(string name)
            {
                _name = name;
            }

            public void Debug(string message)
            {
                UnityEngine.Debug.Log(Format(CoreLogLevel.DEBUG, message));
            }

            public void Info(string message)
            {
                UnityEngine.Debug.Log(Format(CoreLogLevel.INFO, message));
            }

            public void Warn(string message)
            {
                UnityEngine.Debug.LogWarning(Format(CoreLogLevel.WARN, message));
            }

            public void Error(string message)
            {
                UnityEngine.Debug.LogError(Format(CoreLogLevel.ERROR, message));
            }

            public void Fatal(string message)
            {
                UnityEngine.Debug.LogError(Format(CoreLogLevel.FATAL, message));
            }

            private string Format(CoreLogLevel level, string message)
            {
                return level + " [" + _name + "] " + message;
            }
        }
    }
}
