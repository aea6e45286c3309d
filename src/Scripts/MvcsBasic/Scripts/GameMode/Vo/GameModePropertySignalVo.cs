/// <summary>
/// Payload for game mode signals: a change type and, through the second constructor, a mode; the
/// one-argument constructor leaves the mode at its default.
/// </summary>
public class GameModePropertySignalVo
{
	public PropertyChangeType ChangeType;

	public EGameMode EGameMode;

	public GameModePropertySignalVo(PropertyChangeType changeType)
	{
		ChangeType = changeType;
	}

	public GameModePropertySignalVo(PropertyChangeType changeType, EGameMode gameMode)
	{
		ChangeType = changeType;
		EGameMode = gameMode;
	}
}
