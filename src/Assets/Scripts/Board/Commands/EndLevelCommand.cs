using com.elroria.ggLog;
using strange.extensions.command.impl;

/// <summary>
/// Ends the level being played and sets the board up again with the level the LevelLoaderVO now names.
/// </summary>
public class EndLevelCommand : Command
{
	public override void Execute()
	{
		GGLog.Log("End level: the board is set up again", LogMessageType.BOARD);
		GameStatesManager.GetInstance().ReplaceWith(GameStates.Board);
	}
}
