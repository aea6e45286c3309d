// Stand-in for the Opencoding console (Opencoding.CommandHandlerSystem): the registry of objects whose [CommandHandler] methods are console commands.
using System.Collections.Generic;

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
	}
}
