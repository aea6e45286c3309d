/*
 * Stores the current game mode and announces it: every set, reset and refresh dispatches
 * GameModeChangeSignal with change type Updated and the mode.
 */
using strange.extensions.mediation.impl;

public class GameModeModel : IGameModeModel, IModel
{
	private EGameMode _gameMode;

	[Inject]
	public GameModeChangeSignal GameModeChangeSignal { get; set; }

	/// <summary>
	/// The signal fires on every set, even when the value is the same.
	/// </summary>
	public EGameMode GameMode {
		get
		{
			return _gameMode;
		}
		set
		{
			_gameMode = value;
			GameModeChangeSignal.Dispatch(new GameModePropertySignalVo(PropertyChangeType.Updated, _gameMode));
		}
	}

	public void ResetGameMode()
	{
		GameMode = EGameMode.Offline;
	}

	/// <summary>
	/// Re-sends the current mode without changing it.
	/// </summary>
	public void RefreshGameMode()
	{
		GameModeChangeSignal.Dispatch(new GameModePropertySignalVo(PropertyChangeType.Updated, _gameMode));
	}

	public bool isOnline()
	{
		return GameMode == EGameMode.Online;
	}

	public void Reset()
	{
		ResetGameMode();
	}
}
