/// <summary>
/// Piece colours numbered 0 to 5, with None set to -1 outside that range.
/// </summary>
public enum PieceColorEnum
{
	None = -1,
	Red = 0,
	Blue = 1,
	Green = 2,
	Yellow = 3,
	Orange = 4,
	Violet = 5
}
