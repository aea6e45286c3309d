/// <summary>
/// Entry point for loading player state; Load takes no arguments and returns nothing.
/// </summary>
public interface IPlayerDataLoader
{
	/// <summary>
	/// Valid the player status this function will check if all messages have been recived,
	/// if the game version is valid and if there is a valid player and session setting
	/// on the server.
	/// <summary>
	void Load();
}
