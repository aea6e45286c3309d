/// <summary>
/// The boosters on the board. Hammer, Cross and Star are the first three: BoardDataModel.BoosterUse counts them as booster moves.
/// </summary>
public enum BoosterKindEnum
{
	None = -1,
	Hammer = 0,
	Cross = 1,
	Star = 2,
	Swap = 3
}
