using System.Collections.Generic;

/// <summary>
/// An existing piece on the tile comes first.
/// </summary>
public class BoardSpawnerTile : IBoardTile {

	[Inject]
	public BoardDataModel BoardDataModel
	{
		get;
		set;
	}
	BoardVO board { get{ return BoardDataModel.BoardVo; } }

	// a spawner can contain both an spawner and an full piece
	public BoardPieceVO GetPiece(Point position, List<Point> path = null)
	{
        BoardPieceVO piece = board.GetPieceAtTile(position);
		BoardPieceSpawner spawner = board.Spawners [position];
		if (path != null)
		{
			path.Insert (0, position);
		}
		// A piece from the spawner is returned without being added to the board here.
		if (piece == null && spawner != null)
		{
            piece = spawner.GetPiece();
		}
		return piece;
	}

	public bool CanHoldPiece(Point position)
	{
		// a spawner is always available if present.
		return true;
	}

	public bool CanTransitPiece(Point position)
	{
		return true;
	}
}
