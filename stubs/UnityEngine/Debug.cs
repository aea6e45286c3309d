// Stand-in for UnityEngine (Unity engine): Debug, writing log lines to standard error.
using System;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Debug
	{
		// True when the game assembly was built without optimisation (a Debug build).
		public static bool isDebugBuild
		{
			get
			{
				DebuggableAttribute a = typeof(Debug).Assembly.GetCustomAttribute<DebuggableAttribute>();
				return a != null && a.IsJITOptimizerDisabled;
			}
		}

		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}
}
