// Stand-in for the Opencoding console (Opencoding.CommandHandlerSystem): the CommandHandler attribute that marks cheat commands.
using System;

namespace Opencoding.CommandHandlerSystem
{
	[AttributeUsage(AttributeTargets.Method)]
	public class CommandHandlerAttribute : Attribute
	{
		public string Description { get; set; }
	}
}
