/// <summary>
/// Pre-booster kinds with explicit consecutive values from 400040, plus None as -1.
/// </summary>
public enum PreBoosterTypeEnum
{
    None = -1,
    ColorRemove = 400040,
    Moves = 400041,
    PowerPieces = 400042
}
