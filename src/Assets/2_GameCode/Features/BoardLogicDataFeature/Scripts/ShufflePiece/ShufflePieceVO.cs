/// <summary>
/// Bundles one board piece with a start point and an end point, all public and set together by the
/// constructor.
/// </summary>
public class ShufflePieceVO
{
    public BoardPieceVO Piece;
    public Point StartPosition;
    public Point EndPosition;

    public ShufflePieceVO(BoardPieceVO piece, Point startPosition, Point endPosition)
    {
        Piece = piece;
        StartPosition = startPosition;
        EndPosition = endPosition;
    }
}
