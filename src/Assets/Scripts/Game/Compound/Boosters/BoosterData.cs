/// <summary>
/// One booster the player owns: how many, whether the level disables it and whether its unlock reward was given.
/// </summary>
public class BoosterData
{
	public BoosterKindEnum Kind;

	public int Count;

	public bool Disabled;

	public bool UnlockAmountAwarded;
}
