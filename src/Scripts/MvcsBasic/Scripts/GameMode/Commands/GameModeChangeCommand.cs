/*
 * Applies a game mode change request to IGameModeModel, choosing the action from the change type
 * in the injected value object.
 */
using com.elroria.ggLog;
using strange.extensions.command.impl;

public class GameModeChangeCommand : Command
{
	[Inject]
	public GameModePropertySignalVo GameModePropertySignalVo { get; set; }

	[Inject]
	public IGameModeModel GameModeModel { get; set; }

	public override void Execute()
	{
		switch (GameModePropertySignalVo.ChangeType)
		{
		// Clear puts the model back to Offline through ResetGameMode, which announces the new mode
		// itself.
		case PropertyChangeType.Clear:
			GameModeModel.ResetGameMode();
			break;
		case PropertyChangeType.Update:
			GameModeModel.GameMode = CheckGameMode(GameModePropertySignalVo.EGameMode);
			break;
		// The model dispatches Updated after every set and refresh, so this type is left untouched
		// here.
		case PropertyChangeType.Updated:
			break;
		case PropertyChangeType.Request:
			GameModeModel.RefreshGameMode();
			break;
		default:
			GGLog.Log("GameMode: " + GameModePropertySignalVo.ChangeType, LogMessageType.NETWORK);
			break;
		}
	}

	/// <summary>
	/// Logs the requested mode and returns it unchanged.
	/// </summary>
	private EGameMode CheckGameMode(EGameMode gameMode)
	{
		EGameMode eGameMode = gameMode;
		GGLog.Log("CurrentMode: " + eGameMode, LogMessageType.NETWORK);
		return eGameMode;
	}
}
