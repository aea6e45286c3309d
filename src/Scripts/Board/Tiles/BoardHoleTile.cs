/*
 * Lets pieces fall through a hole: a hole records itself on the path and asks the board mover for
 * the tile one step against its gravity direction, while never holding a piece itself.
 */
using System.Collections.Generic;

public class BoardHoleTile : IBoardTile {
	
	[Inject]
	public BoardDataModel BoardDataModel
	{
		get;
		set;
	}
	[Inject]
	public IBoardMover BoardMover
	{
		get;
		set;
	}
	BoardVO board { get{ return BoardDataModel.BoardVo; } }

	public BoardPieceVO GetPiece(Point position, List<Point> path = null)
	{
		BoardPieceVO piece = null;
		int index = position.Y * board.Columns + position.X;
		Point newPosition = position - BoardDirectionEnumHelper.GetDirectionVector(board.BalancingVo.GravityDirectionList [index]); 
		if (path != null)
		{
			path.Insert (0, position);
		}
		piece = ((IBoardTile)BoardMover).GetPiece (newPosition, path);
		return piece;
	}

	public bool CanHoldPiece(Point position)
	{
        return false;
	}

	public bool CanTransitPiece(Point position)
	{
        return true;
	}
}
