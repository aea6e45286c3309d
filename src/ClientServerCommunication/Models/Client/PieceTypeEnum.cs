/// <summary>
/// Piece categories 0 to 4; GamePiece and MainPiece both alias RegularPiece at 0.
/// </summary>
public enum PieceTypeEnum
{
	RegularPiece = 0,
	PowerPiece = 1,
	BlockerPiece = 2,
	CreaturePiece = 3,
	SpecialPiece = 4,
	GamePiece = RegularPiece,
	MainPiece = RegularPiece
}
