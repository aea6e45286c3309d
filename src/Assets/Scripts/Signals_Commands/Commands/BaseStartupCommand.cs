using com.elroria.ggLog;
using strange.extensions.command.impl;

public abstract class BaseStartupCommand : Command
{
	public string Name { get; set; }

	public override void Execute()
	{
		GGLog.Log("Startup command: " + Name, LogMessageType.STARTUP);
	}
}
