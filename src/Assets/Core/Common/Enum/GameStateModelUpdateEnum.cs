/*
 * Update kinds for the game state model, valued 0 to 5 in declaration order.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public enum GameStateModelUpdateEnum
	{
		Lives,
		UnlimitedLives,
		GameState,
		FinishLevel,
		HardCurrency,
		Boosters
	}
}
