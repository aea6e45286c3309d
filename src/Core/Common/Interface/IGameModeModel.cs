/*
 * Resettable model that holds the current game mode and offers a refresh and an online check.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IGameModeModel : IModel
	{
		EGameMode GameMode { get; set; }

		void ResetGameMode();

		void RefreshGameMode();

		bool isOnline();
	}
}
