// Stand-in for the Opencoding console (Opencoding.CommandHandlerSystem): the registry of objects whose [CommandHandler] methods are console commands.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Opencoding.CommandHandlerSystem
{
	public static class CommandHandlers
	{
		private static readonly List<object> s_handlers = new List<object>();

		public static void RegisterCommandHandlers(object obj)
		{
			if (!s_handlers.Contains(obj))
				s_handlers.Add(obj);
		}

		public static void UnregisterCommandHandlers(object obj)
		{
			s_handlers.Remove(obj);
		}

		// Runs the registered command of that name (case-insensitive) with the typed arguments, as the console's
		// command line does; says what happened (a wrong count or value of arguments too).
		public static string Run(string name, params string[] args)
		{
			foreach (object handler in s_handlers.ToArray())
				foreach (MethodInfo method in handler.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!string.Equals(method.Name, name, StringComparison.OrdinalIgnoreCase) || method.GetCustomAttribute<CommandHandlerAttribute>() == null)
						continue;
					ParameterInfo[] parameters = method.GetParameters();
					if (parameters.Length != args.Length)
						return name + " takes " + parameters.Length + " argument(s)";
					object[] values = new object[args.Length];
					for (int i = 0; i < args.Length; i++)
						try
						{
							values[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
						}
						catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
						{
							return name + " takes " + parameters[i].ParameterType.Name + " " + parameters[i].Name + ", not '" + args[i] + "'";
						}
					method.Invoke(method.IsStatic ? null : handler, values);
					return "ran " + name;
				}
			return "no command " + name;
		}
	}
}
