/*
 * Builds the board's gravity map: for each position, the positions a piece may be pulled from,
 * kept separately for straight falls and sideways slides. Direct gravity links are added first.
 * Spawners then mark the gravity chain below them as connected and seed a breadth-first spread
 * adding straight and sliding pulls outward. A final pass adds pulls into positions that were
 * never marked. The helper methods write into the dictionaries of the map currently being built.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GravityMapCalculator : IGravityMapCalculator {

	BoardVO board { get{ return BoardDataModel.BoardVo; } }
	/// <summary>
	/// Per directed position, a list holding its gravity direction vector.
	/// </summary>
	BoardDictionary<PointList> gravityDirectionDictionary;
    BoardDictionary<PointList> gravityPullDictionary;
    BoardDictionary<PointList> gravityPullSlidingDictionary;
	/// <summary>
	/// Positions reached along a gravity chain from a spawner; AddPullLine adds nothing to these.
	/// </summary>
	BoardDictionary<bool> hasSpawnerConnectionDictionary;

    /// <summary>
    /// Positions already added to the spread, so each joins the fringe at most once.
    /// </summary>
    BoardDictionary<bool> gravitySpreadDictionary;
	List<Point> spawnerList;
    List<FringePoint> fringe;

    class FringePoint
    {
        public Point position;
        public Point? pullPosition;
    }


    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    /// <summary>
    /// Positions in the gravity direction list get empty straight and sliding lists; other board
    /// positions get only a straight list, and AddPullLine creates missing lists on demand.
    /// </summary>
    public BoardGravityMapVO CalculateGravityMap()
    {
        BoardGravityMapVO boardGravityMap = new BoardGravityMapVO();
		gravityPullDictionary = boardGravityMap.gravityPullDictionary = new BoardDictionary<PointList>();
        gravityPullSlidingDictionary = boardGravityMap.gravityPullSlidingDictionary = new BoardDictionary<PointList>();
		gravityDirectionDictionary = boardGravityMap.gravityDirectionDictionary = new BoardDictionary<PointList>();

		// Generate gravity line based on gravity direction list.
		for (int i = 0; i < board.BalancingVo.GravityDirectionList.Count; i++)
		{
            BoardDirectionEnum direction = board.BalancingVo.GravityDirectionList [i];
            Point position = BoardHelper.GetPositionFromIndex(i);
			int key = BoardHelper.GetNumericKeyFromPosition(position);
            PointList line = new PointList(position)
            {
                BoardDirectionEnumHelper.GetDirectionVector(direction)
            };
			boardGravityMap.gravityDirectionDictionary.Add (key, line);

			// Create empty gravity pull and pull slide lists for all positions.
			gravityPullDictionary[position] = new PointList(position);
			gravityPullSlidingDictionary[position] = new PointList(position);
		}

		// Create empty gravity pull lists for all positions that don't have a direction assigned.
		for (int x = 0; x < board.Width; x++)
		{
			for (int y = 0; y < board.Height; y++)
			{
                Point position = new Point(x, y);
				if (gravityPullDictionary[position] == null)
				{
					gravityPullDictionary[position] = new PointList(position);
				}
			}
		}
		CalculateGravityPull();
        return boardGravityMap;
    }

    /// <summary>
    /// Any other tile type, including Hole, blocks transit.
    /// </summary>
    bool CanTransitTile(TileTypeEnum tileType)
    {
        switch (tileType)
        {
            case TileTypeEnum.Regular:
            case TileTypeEnum.None:
            case TileTypeEnum.Spawner:
            case TileTypeEnum.Teleport:
            case TileTypeEnum.Water:
            case TileTypeEnum.WaterField:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Without pullPosition, this checks for a spawner or an unlocked transit-type tile whose
    /// piece, if any, is a hole or unlocked. A Manhattan distance above 1, e.g. (2,1) to (3,2),
    /// counts as diagonal. A None tile or hole piece accepts only straight moves. The source needs
    /// a spawner, no tile, or an unlocked tile that is not None when diagonal. Its piece must be
    /// absent or unlocked, or a hole for straight moves.
    /// </summary>
    bool CanTransitPiece(Point position, Point? pullPosition = null)
    {
        BoardTileVO tile  = board.GetTileAt(position);
        bool result = board.Spawners[position] != null || tile != null && !tile.Locked && CanTransitTile(tile.BalancingTileVo.TileType);
        BoardPieceVO piece = board.GetPieceAtTile(position);
        result &= piece == null || (piece.IsHole || !piece.Locked);
        if (result && pullPosition.HasValue)
        {
            bool diagonal = Mathf.Abs(pullPosition.Value.X - position.X) + Mathf.Abs(pullPosition.Value.Y - position.Y) > 1;
            if (tile != null && tile.BalancingTileVo.TileType == TileTypeEnum.None || piece != null && piece.IsHole)
            {
                result &= !diagonal;
            }
            BoardTileVO pullTile = board.GetTileAt(pullPosition.Value);
            result &= board.Spawners[pullPosition.Value] != null || pullTile == null || !pullTile.Locked &&
                (pullTile.BalancingTileVo.TileType != TileTypeEnum.None || !diagonal);
            BoardPieceVO pullPiece = board.GetPieceAtTile(pullPosition.Value);
            result &= pullPiece == null || !pullPiece.Locked || (pullPiece.IsHole && !diagonal);
        }

        return result;
    }

	/// <summary>
	/// Order matters: connection marks are set before the spread and final pass, and AddPullLine
	/// skips marked positions, so those passes only add pulls into positions not fed along a
	/// spawner chain.
	/// </summary>
	public void CalculateGravityPull()
	{
        hasSpawnerConnectionDictionary = new BoardDictionary<bool>();
        gravitySpreadDictionary = new BoardDictionary<bool>();

		// Create gravity pull lines based on gravity line incoming gravity.
		foreach (PointList item in gravityDirectionDictionary.Values)
		{
			foreach (Point direction in item)
			{
				Point position = item.Position + direction;
                if (gravityPullDictionary[position] != null && CanTransitPiece(position, item.Position))
				{
					gravityPullDictionary[position].Add(item.Position);
				}
			}
		}

		// Check if any pullline is a continuation a spawner gravity line.
		spawnerList = new List<Point> ();
		foreach (BoardPieceSpawner spawner in board.Spawners.Values)
		{
			// The tile one step from the spawner in its direction gets the spawner as pull source
			// and seeds both marking and spread.
			Point position = spawner.Position + spawner.Direction;
			spawnerList.Add (position);
			AddPullLine (position, spawner.Position, gravityPullDictionary);
			SetGravityLineHasSpawnerConnection (position, spawner.Position);
		}

        fringe = new List<FringePoint>();
        foreach (var position in spawnerList)
        {
            fringe.Add(new FringePoint() { position = position });
        }
        SpreadGravity();
        AddUnconnectedLines();
	}

    /// <summary>
    /// Follows gravity directions from pos, marking each directed position. It stops when a step
    /// cannot transit, reaches an undirected position, or meets a marked one, which also ends
    /// circular chains.
    /// </summary>
    void SetGravityLineHasSpawnerConnection(Point pos, Point? pullPos = null)
	{
        if (!CanTransitPiece(pos, pullPos))
        {
            return;
        }
		int key = BoardHelper.GetNumericKeyFromPosition(pos);
		if (!hasSpawnerConnectionDictionary.ContainsKey(key) || hasSpawnerConnectionDictionary[key] == false)
		{
			if (gravityDirectionDictionary.ContainsKey(key))
			{
				hasSpawnerConnectionDictionary[key] = true;
				PointList gravityLine = gravityDirectionDictionary [key];
				if (gravityLine != null)
				{
					foreach (Point direction in gravityLine)
					{
						SetGravityLineHasSpawnerConnection (gravityLine.Position + direction, gravityLine.Position);
					}
				}
			}
		}
    }

    /// <summary>
    /// Each line's straight target gets straight pulls, and the two targets formed by combining its
    /// direction with Point.Left and Point.Right get sliding pulls.
    /// </summary>
    void AddUnconnectedLines()
    {
        foreach (PointList item in gravityDirectionDictionary.Values)
        {
            foreach (Point direction in item)
            {
				Point position = item.Position + direction;
				int key = BoardHelper.GetNumericKeyFromPosition(position);
					AddPullLine (position, item.Position, gravityPullDictionary);
					AddPullLine (item.Position + BoardHelper.AddDirection (direction, Point.Left), item.Position, gravityPullSlidingDictionary);
					AddPullLine (item.Position + BoardHelper.AddDirection (direction, Point.Right), item.Position, gravityPullSlidingDictionary);
            }
        }
    }

    /// <summary>
    /// Each round replaces the fringe with newly reached positions and marks connections from them;
    /// it ends once a round reaches nothing new.
    /// </summary>
    void SpreadGravity()
    {
        while (fringe.Count > 0)
        {
            ExtendFringe();
            foreach (var fringePoint in fringe)
            {
                SetGravityLineHasSpawnerConnection(fringePoint.position, fringePoint.pullPosition);
            }
        }

    }

	void AddPullLine(Point position, Point pullFromPosition, BoardDictionary<PointList> pullDictionary)
	{
		int key = BoardHelper.GetNumericKeyFromPosition(position);
		if (!hasSpawnerConnectionDictionary.ContainsKey(key) || hasSpawnerConnectionDictionary[key] == false)
		{
            if (CanTransitPiece(position, pullFromPosition))
            {
                if (!pullDictionary.ContainsKey(key))
				{
					pullDictionary[key] = new PointList(position);
				}
				if (!pullDictionary[position].Contains(pullFromPosition))
				{
					pullDictionary[position].Add(pullFromPosition);
				}
			}
		}
    }

    /// <summary>
    /// Example: from fringe position p with direction d, target p + d gets p as a straight pull
    /// source. If it is transitable and not yet spread, it joins the next fringe with p as its pull
    /// position.
    /// </summary>
    void ExtendFringe(List<FringePoint> extendedFringe, Point position, Point direction, BoardDictionary<PointList> pullDictionary)
    {
        Point spreadPosition = position + direction;
        var key = BoardHelper.GetNumericKeyFromPosition(spreadPosition);
		if (!gravitySpreadDictionary.ContainsKey(key) || gravitySpreadDictionary [key] == false)
		{
            if (CanTransitPiece(spreadPosition, position))
            {
				foreach (FringePoint existing in extendedFringe)
				{
					if (existing.position == spreadPosition)
					{
						return;
					}
				}
                gravitySpreadDictionary[key] = true;
                AddPullLine(spreadPosition, position, pullDictionary);
				extendedFringe.Add( new FringePoint() { position = spreadPosition, pullPosition = position } );
            }
        }
    }

    void ExtendFringe()
    {
        List<FringePoint> extendedFringe = new List<FringePoint>();
        foreach (var fringePoint in fringe)
        {
			if (gravityDirectionDictionary [fringePoint.position] != null)
			{
				foreach (Point direction in gravityDirectionDictionary[fringePoint.position])
				{
					ExtendFringe (extendedFringe, fringePoint.position, direction, gravityPullDictionary);
					ExtendFringe (extendedFringe, fringePoint.position, BoardHelper.AddDirection (direction, Point.Left), gravityPullSlidingDictionary);
					ExtendFringe (extendedFringe, fringePoint.position, BoardHelper.AddDirection (direction, Point.Right), gravityPullSlidingDictionary);
				}
			}

		}
        fringe = extendedFringe;
    }

}
