using UnityEngine;

namespace com.elroria.ggLog
{
	/// <summary>
	/// The game's log: writes to the Unity log with the message type as a prefix.
	/// </summary>
	public static class GGLog
	{
		public static void Log(object message, LogMessageType type)
		{
			Debug.Log(Format(message, type));
		}

		public static void LogWarning(object message, LogMessageType type)
		{
			Debug.LogWarning(Format(message, type));
		}

		public static void LogError(object message, LogMessageType type)
		{
			Debug.LogError(Format(message, type));
		}

		private static string Format(object message, LogMessageType type)
		{
			return "[" + type + "] " + message;
		}
	}
}
