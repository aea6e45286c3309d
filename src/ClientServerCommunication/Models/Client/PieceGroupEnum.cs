/// <summary>
/// Piece groups numbered -1 to 16; NormalPiece, BombPieceSecondary and MegaBombPieceSecondary are
/// aliases sharing values 0, 4 and 5, so a switch cannot have case labels for both an alias and its
/// original.
/// </summary>
public enum PieceGroupEnum
{
	None = -1,
	RegularPiece = 0,
	HorizontalLinePiece = 1,
	VerticalLinePiece = 2,
	BombPiece = 3,
	BombPieceFinal = 4,
	BombPieceLargeFinal = 5,
	ColorRemovePiece = 6,
	ColorChangePiece = 7,
	TargetPiece = 8,
	BlockerStackedPiece = 9,
	BlockerColoredPiece = 10,
	BlockerMovablePiece = 11,
	CollectPiece = 12,
	CreaturePiece = 13,
	OrbPiece = 14,
	SpreadPiece = 15,
	SwirlPiece = 16,
	NormalPiece = RegularPiece,
	BombPieceSecondary = BombPieceFinal,
	MegaBombPieceSecondary = BombPieceLargeFinal
}
