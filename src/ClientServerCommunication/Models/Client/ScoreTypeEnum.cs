/// <summary>
/// Score categories; None is 0, the default, and the others count up from 1.
/// </summary>
public enum ScoreTypeEnum
{
    None=0, 
    RegularPiece,
    BlockerPiece,
    ObjectivePiece
}
