/*
 * Internal set of game states; Unknown is 0, so it is the default value of the type.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	internal enum GameStates
	{
		Unknown,
		Root,
		Board,
		WinGame,
		LoseGame,
		GameObjectives,
		SagaMap
	}
}
