/*
 * Acts as a wall: this tile supplies, holds and passes no piece.
 */
using System.Collections.Generic;

public class BoardNullTile : IBoardTile {

	public BoardPieceVO GetPiece(Point position, List<Point> path = null)
	{
		return null;
	}

	public bool CanHoldPiece(Point position)
	{
		return false;
	}

	public bool CanTransitPiece(Point position)
	{
		return false;
	}
}
