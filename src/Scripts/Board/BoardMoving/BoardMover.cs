/*
 * Fills empty board tiles each frame by pulling pieces along a precomputed gravity map and handing
 * each move to the gravity system for animation. A per-position tile helper decides how a position
 * supplies, holds or passes pieces: regular by default, replaced by hole, null or teleporter
 * helpers by tile type, and by the hole helper where a hole piece sits. Init must run before
 * Update, since it builds these helpers, computes the first map and subscribes to piece updates.
 * Piece updates only flag a rebuild, which the next Update performs before searching for moves.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.injector.api;

public class BoardMover : IBoardMover, IBoardTile, IUpdatable {

	BoardGravityMapVO boardGravityMap;

	/// <summary>
	/// Positions without a tile never get a helper, so CanHoldPiece and CanTransitPiece return
	/// false there.
	/// </summary>
	BoardDictionary<IBoardTile> helpers = new BoardDictionary<IBoardTile>();
	Dictionary<TileTypeEnum, IBoardTile> helpersDictionary = new Dictionary<TileTypeEnum, IBoardTile>();
	IBoardTile defaultTile;
	IBoardTile holeTile;

	[Inject]
	public BoardDataModel BoardDataModel {
		get;
		set;
	}
	[Inject]
	public IInjectionBinder InjectionBinder{
		get;
		set;
	}
    [Inject]
    public IBoardGravitySystem BoardGravitySystem{
		get;
		set;
	}
    [Inject]
    public IGravityMapCalculator GravityMapCalculator{
		get;
		set;
	}
    [Inject]
    public IPieceOperations PieceOperations
    {
        get;
        set;
    }
    [Inject]
    public BoardEntityFactory BoardEntityFactory
    {
        get;
        set;
    }

	BoardVO board { get{ return BoardDataModel.BoardVo; } }

    /// <summary>
    /// Set by ScheduleMoveMapUpdate so several changes within one frame cause a single rebuild.
    /// </summary>
    bool _updateMoveMap;

	public bool Disabled { get; set; }

	public void Initialize()
	{
        
	}

	public void Destroy()
	{
		board.OnPieceUpdated -= OnPieceAddedRemoved;
	}

	bool CanPieceBeMoved(BoardPieceVO piece)
	{
		return piece != null && !piece.Moving && !piece.Locked && board.GetTemporalLock(piece.Position) == null;
	}

	bool CanFallInto(Point position)
	{
		return board != null && board.GetTileAt(position) != null && !board.GetTileAt(position).Locked && board.GetTemporalLock(position) == null && 
            CanHoldPiece(position);
	}

	/// <summary>
	/// path starts as [next], and each helper visited by GetPiece inserts its position at the
	/// front, so path[0] ends up as the tile the piece leaves. More than two entries mean the piece
	/// passed an intermediate tile such as a hole. In that case the real piece starts at previous,
	/// and a temporary copy animates the leg from path[0] to path[1].
	/// </summary>
	bool Move(Point previous, Point next, List<Point> path)
	{
		bool madeMove = false;

		BoardPieceVO piece = GetPiece (previous, path);
        if (CanPieceBeMoved(piece))
        {
            if (path.Count > 2)
            {
                piece.PositionVector = previous + BoardConstants.BoardDisplayOffset;
                CreateAndMoveTemporaryPiece(piece, path);
            }
            piece.MatchDisabled = true;
            // The cache is updated before animating so board lookups already see the piece at
            // next; FindMoves relies on this when testing whether path[0] is empty.
            piece.Position = next;
			board.UpdatePieceCache (piece);
            BoardGravitySystem.MovePiece(piece, next + BoardConstants.BoardDisplayOffset);
            madeMove = true;
		}
		return madeMove;
	}   

    /// <summary>
    /// The copy inherits the original's velocity. On reaching path[1], its display is destroyed if
    /// the entity still carries this piece's name and a board piece.
    /// </summary>
    void CreateAndMoveTemporaryPiece(BoardPieceVO originalPiece, List<Point> path)
    {
        var createPieceVo = PieceOperations.CreatePiece(originalPiece.Position, originalPiece.BalancingPieceVo, false);
        var piece = createPieceVo.Piece;
        piece.PositionVector = path[0] + BoardConstants.BoardDisplayOffset;
        piece.Velocity = originalPiece.Velocity;
        BoardGravitySystem.MovePiece(piece, path[1] + BoardConstants.BoardDisplayOffset);
        piece.OnReachedDestination += (landedPiece) =>
        {
            var entity = createPieceVo.Entity;
            if (entity != null)
            {
                var display = entity.GetComponent<PieceDisplay>();
                if (display != null && entity.name == piece.Name && display.BoardPiece != null)
                {
                    display.DestroyPiece();
                }
            }
        };
    }

    public void Update(float deltaTime) 
    {
        if (Disabled)
        {
            return;
        }
        
        if (_updateMoveMap)
        {
            _updateMoveMap = false;
            UpdateMoveMap();
        }
        UpdateMoves();
    }

	/// <summary>
	/// On a spawner position this returns the resting piece, or, when a path is given, a newly
	/// spawned piece that is placed at the path's final target, added to the path and added to the
	/// board. Other positions delegate to their helper, but a position already on the path returns
	/// null, ending lookups that loop back through the same hole.
	/// </summary>
	public BoardPieceVO GetPiece(Point position, List<Point> path = null)
	{
		BoardPieceVO piece = null;
		BoardPieceSpawner spawner = BoardDataModel.BoardVo.Spawners [position];

		if (spawner != null)
		{
			if (path == null)
			{
				piece = board.GetPieceAtTile (position);
			}
			if (piece == null)
            {
                piece = spawner.GetPiece();

                if (path != null)
				{
					piece.Position = path.Last ();
					path.Insert (0, position);
				}
				board.AddPiece (piece);
			}
		}
		else if (path == null || !path.Contains (position))
		{
			if (helpers != null && helpers[position] != null)
			{
				piece = helpers[position].GetPiece (position, path);
			}
		}
		return piece;
	}

	public bool CanHoldPiece(Point position)
	{
		bool result = false;

		if (helpers != null && helpers[position] != null)
		{
			result = helpers[position].CanHoldPiece (position);
        }
		return result;
    }

	public bool CanTransitPiece(Point position)
	{
		bool result = false;
		if (helpers != null && helpers [position] != null)
		{
			result = helpers [position].CanTransitPiece (position);
        }
		return result;
    }

	public void Init()
	{
        defaultTile = Puzzler.Utils.CreateAndInject<BoardRegularTile>(InjectionBinder);
        holeTile = (IBoardTile)Puzzler.Utils.CreateAndInject<BoardHoleTile>(InjectionBinder);
		helpersDictionary.Add(TileTypeEnum.Hole, holeTile);
		helpersDictionary.Add (TileTypeEnum.None, Puzzler.Utils.CreateAndInject<BoardNullTile> (InjectionBinder));
		helpersDictionary.Add(TileTypeEnum.Teleport, Puzzler.Utils.CreateAndInject<BoardTeleporterTile>(InjectionBinder));

		UpdateMoveMap();

		board.OnPieceUpdated += OnPieceAddedRemoved;
	}

	/// <summary>
	/// Only hole or locked pieces affect which tiles can pass pieces, so other updates leave the
	/// map alone.
	/// </summary>
	void OnPieceAddedRemoved(BoardPieceVO piece)
	{
		if (piece.IsHole || piece.Locked)
		{
			ScheduleMoveMapUpdate ();
		}
	}

	public void ScheduleMoveMapUpdate()
	{
		_updateMoveMap = true;
    }

    void UpdateMoveMap()
    {
        boardGravityMap = GravityMapCalculator.CalculateGravityMap();
		UpdateTiles ();
	}

	public void UpdateTiles() {
		
		for ( int y = 0; y < board.Height; y++ ) {
			for ( int x = 0; x < board.Width; x++ ) {
                UpdateTile(new Point(x, y));
			}
		}
	}

    /// <summary>
    /// Later checks override earlier ones: regular default, then the helper registered for the tile
    /// type, then the hole helper if a hole piece sits here.
    /// </summary>
    public void UpdateTile(Point position)
    {
        var tile = board.GetTileAt(position);
        if (tile != null)
        {
            helpers[position] = defaultTile;
            if (helpersDictionary.ContainsKey(tile.BalancingTileVo.TileType))
            {
                helpers[position] = helpersDictionary[tile.BalancingTileVo.TileType];
            }

            var piece = board.GetPieceAtTile(position);
            if (piece != null && piece.IsHole)
            {
                helpers[position] = holeTile;
            }
        }
    }

	/// <summary>
	/// Tries each empty position's pull sources in list order and takes the first that moves a
	/// piece; a filled position is removed without advancing i. The vacated tile is reported only
	/// if it is empty and can receive a piece, so the caller fills it in the next round.
	/// </summary>
	bool FindMoves(BoardDictionary<PointList> pullDictionary, List<Point> emptyPositions, 
		List<Point> addedEmptyPositions)
	{
		int i = 0;
		bool foundMove = false;
        while (i < emptyPositions.Count) 
        {
            Point position = emptyPositions[i];
			bool foundMoveToPosition = false;
			for (int j = 0; pullDictionary[position] != null && j < pullDictionary[position].Count && !foundMoveToPosition; j++)
			{
				Point pullPosition = pullDictionary [position] [j];
				List<Point> path = new List<Point> { position };
				if (Move(pullPosition, position, path))
				{
					if (board.GetPieceAtTile (path [0]) == null && CanFallInto (path [0]))
					{
						addedEmptyPositions.Add (path [0]);
					}
					emptyPositions.RemoveAt (i);
					foundMove = foundMoveToPosition = true;
				}
			}
			if (!foundMoveToPosition)
			{
				i++;
			}
        }
		return foundMove;
	}

    /// <summary>
    /// Straight pulls repeat until none succeed, then one sliding pass runs. Only if sliding moved
    /// something are straight pulls tried again, so a gap is filled sideways only once nothing
    /// falls straight into it.
    /// </summary>
    public void UpdateMoves()
    {
        // Collect empty positions.
        List<Point> emptyPositions = new List<Point>();
        for (int x = 0; x < board.Columns; x++)
        {
            for (int y = 0; y < board.Rows; y++)
            {
                Point position = new Point(x, y);
                // For an empty spawner position, GetPiece spawns and adds a piece, so such tiles
                // are filled here rather than listed.
                if (CanFallInto(position) && GetPiece(position) == null)
                {
                    emptyPositions.Add(position);
                }
            }
        }

        // Empty positions created by matches, so they would need to slide sideway to be filled.
		List<Point> addedEmptyPositions = new List<Point>();

		bool foundMoreMoves = true;
		while (foundMoreMoves)
		{
			// Find new moves until no new moves are found.
			while (FindMoves (boardGravityMap.gravityPullDictionary, 
      			emptyPositions, addedEmptyPositions))
			{
				emptyPositions.AddRange (addedEmptyPositions);
				addedEmptyPositions.Clear ();
			}
			foundMoreMoves = false;
			// Find new moves after allowing sliding; if found, normal gravity pull is tried again.
			if (FindMoves (boardGravityMap.gravityPullSlidingDictionary,
				emptyPositions, addedEmptyPositions))
			{
				foundMoreMoves = true;
				emptyPositions.AddRange (addedEmptyPositions);
				addedEmptyPositions.Clear ();
			}
		}
    }
}
