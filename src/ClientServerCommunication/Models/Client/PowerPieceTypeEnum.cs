/// <summary>
/// Power piece kinds numbered 0 to 7, with None at zero, the default.
/// </summary>
public enum PowerPieceTypeEnum
{
    None = 0,
    Targeting = 1,
    HorizontalLine = 2,
    VerticalLine = 3,
    Bomb = 4,
    ColorRemoval = 5,
    ColorChange = 6,
    DoublePiece = 7
}
