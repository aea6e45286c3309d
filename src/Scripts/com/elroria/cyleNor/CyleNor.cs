using com.elroria.ggLog;

namespace com.elroria.cyleNor
{
	/// <summary>
	/// The log under its other name: hands each message on to GGLog.
	/// </summary>
	public static class CyleNor
	{
		public static void Log(object message, LogMessageType type)
		{
			GGLog.Log(message, (com.elroria.ggLog.LogMessageType)type);
		}

		public static void LogWarning(object message, LogMessageType type)
		{
			GGLog.LogWarning(message, (com.elroria.ggLog.LogMessageType)type);
		}

		public static void LogError(object message, LogMessageType type)
		{
			GGLog.LogError(message, (com.elroria.ggLog.LogMessageType)type);
		}
	}
}
