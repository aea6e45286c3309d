// Up..Left index BoardConstants.ValidGlows/InvalidGlows (SwitchPiecesCommand); Top and Bottom are the level files' names for Up and Down.
public enum BoardDirectionEnum : byte
{
    Up = 0,
    Down = 1,
    Right = 2,
    Left = 3,
    None = 4,
    Top = Up,
    Bottom = Down
}
