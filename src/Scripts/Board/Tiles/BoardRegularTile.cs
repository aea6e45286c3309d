/*
 * Returns the piece resting here, records this tile at the path front as the piece's origin, and
 * can hold and pass pieces.
 */
using System.Collections.Generic;

public class BoardRegularTile : IBoardTile {

	[Inject]
	public BoardDataModel BoardDataModel
	{
		get;
		set;
	}
	BoardVO board { get{ return BoardDataModel.BoardVo; } }

	public BoardPieceVO GetPiece(Point position, List<Point> path = null)
	{
		if (path != null)
		{
			path.Insert (0, position);
		}
        return board.GetPieceAtTile(position);
	}

    public bool CanHoldPiece(Point position)
    {
        return true;
    }

    public bool CanTransitPiece(Point position)
    {
        return true;
    }
}
