using System.Collections.Generic;
using com.elroria.ggLog;

/// <summary>
/// Data representation of the board being played with the concrete instance of pieces and tiles and stuffs.
/// </summary>
public class BoardVO
{
    private Dictionary<int, BoardPieceVO> _pieceCacheDict;

    public BoardDictionary<BoardPieceSpawner> Spawners;

    /// <summary>
    /// Constructor.
    /// </summary>
    public BoardVO()
    {
        // ScrollRectangle starts at 0x0, so GetVisiblePieces returns nothing and IsPieceVisible is
        // false until the rectangle is resized.
        TileList = new List<BoardTileVO>();
        PieceList = new List<BoardPieceVO>();
        PieceProviders = new Dictionary<string, IValueProvider<BalancingPieceVO>>();
        TemporalLocks = new BoardDictionary<TemporalLock>();
        _pieceCacheDict = new Dictionary<int, BoardPieceVO>();

        ScrollRectangle = new BoardAreaVO(0, 0, 0, 0);
        // The cache holds a back-reference to this board, and ResetPieceCache sets it again on the
        // new instance.
        PieceCacheVo = new BoardPieceCacheVO();
        PieceCacheVo.BoardVo = this;
    }

    public event System.Action<BoardPieceVO> OnPieceAdded;
    public event System.Action<BoardPieceVO> OnPieceRemoved;
    public event System.Action<BoardPieceVO> OnPieceUpdated;

    /// <summary>
    /// Data about how this board looks like. Balancing drive the game-play dynamics.
    /// </summary>
    public BalancingBoardVO BalancingVo { get; set; }

    /// <summary>
    /// Amount of columns this board has.
    /// </summary>
    public int Columns
    {
        // Requires BalancingVo to be set.
        get { return BalancingVo.Width; }
    }

    /// <summary>
    /// Amount of rows this board has.
    /// </summary>
    public int Rows
    {
        get { return BalancingVo.Height; }
    }

    /// <summary>
    /// Amount of columns this board has.
    /// </summary>
    public int Width
    {
        get { return Columns; }
    }

    /// <summary>
    /// Amount of rows this board has.
    /// </summary>
    public int Height
    {
        get { return Rows; }
    }

    /// <summary>
    /// List of every tile in the board.
    /// </summary>
    public List<BoardTileVO> TileList { get; private set; }

    /// <summary>
    /// List of every piece in the board.
    /// </summary>
    public List<BoardPieceVO> PieceList { get; private set; }

    public BoardDictionary<TemporalLock> TemporalLocks { get; set; }

    /// <summary>
    /// Visibility area of the scrolling map.
    /// </summary>
    public BoardAreaVO ScrollRectangle { get; set; }

    /// <summary>
    /// Cache of positions in the board. Use this to allow cross querying information.
    /// </summary>
    public BoardPieceCacheVO PieceCacheVo { get; private set; }

    /// <summary>
    /// Providers used to create new pieces during the game-play
    /// </summary>
    public Dictionary<string, IValueProvider<BalancingPieceVO>> PieceProviders { get; set; }

    public IValueProvider<PieceColorEnum> ColorProvider { get; set; }

    public IValueProvider<BalancingPieceVO> DefaultPieceProvider { get; set; }

    /// <summary>
    /// Keeps whichever lock lasts longer. An existing 2-second lock survives a 1-second request,
    /// but a 3-second request replaces it with a new lock. Equal durations keep the existing lock.
    /// </summary>
    public void SetTemporalLock(Point position, float duration)
    {
        TemporalLock temporalLock = TemporalLocks[position];

        if (temporalLock == null || temporalLock.TimeRemaining < duration)
        {
            temporalLock = new TemporalLock { Position = position, TimeRemaining = duration };
            TemporalLocks[position] = temporalLock;
        }
    }

    /// <summary> Get the lock at position X,Y (if any, else null) </summary>
    /// <param name="x">position</param>
    /// <param name="y">position</param>
    /// <returns>The involved temporal lock</returns>
    public TemporalLock GetTemporalLock(int x, int y)
    {
        int numericKey = BoardHelper.GetNumericKeyFromPosition(x, y);
        TemporalLock temporalLock = null;
        TemporalLocks.TryGetValue(numericKey, out temporalLock);
        return temporalLock;
    }

    /// <summary> Get the lock at position (if any, else null) </summary>
    /// <param name="position">position</param>
    /// <returns>The involved temporal lock</returns>
    public TemporalLock GetTemporalLock(Point position)
    {
        // The indexer yields null when there is no lock at the position.
        var temporalLock = TemporalLocks[position];
        return temporalLock;
    }

    /// <summary> Remove the lock</summary>
    /// <param name="temporalLock">lock</param>
    public void RemoveTemporalLock(TemporalLock temporalLock)
    {
        if (temporalLock != null)
        {
            RemoveTemporalLock(temporalLock.Position);
        }
    }

    /// <summary> Remove the lock at position (if any) </summary>
    /// <param name="position">Position of the board cell</param>
    public void RemoveTemporalLock(Point position)
    {
        // Removing a position that has no lock does nothing.
        int numericKey = BoardHelper.GetNumericKeyFromPosition(position);
        TemporalLocks.Remove(numericKey);
    }
    
    public void RemovePieceAtTile(Point position)
    {
        RemovePieceAtTile(position.X, position.Y);
    }

    public void RemovePieceAtTile(int x, int y)
    {
        // The piece is read before its cache entry is cleared, because afterwards it could no
        // longer be found. The cache entry is cleared even when there is no piece.
        var piece = GetPieceAtTile(x, y);
        PieceCacheVo.RemovePieceAtTile(x, y);
        if (piece != null)
        {
            PieceList.Remove(piece);
            PieceRemoved(piece);
        }
    }

    public void RemovePiece(BoardPieceVO value)
    {
        if (value != null)
        {
            PieceList.Remove(value);
            PieceCacheVo.RemovePieceFromCache(value);
            PieceRemoved(value);
        }
    }

    private void PieceRemoved(BoardPieceVO value)
    {
        // OnPieceUpdated fires before OnPieceRemoved, and listeners see the piece already gone
        // from PieceList and the cache.
        value.HasLock = false;
        value.BoardPieceCacheVo = null;
        if (OnPieceUpdated != null)
        {
            OnPieceUpdated(value);
        }

        if (OnPieceRemoved != null)
        {
            OnPieceRemoved(value);
        }
    }

    /// <summary>
    /// Gets all pieces visible inside current scroll rectangle.
    /// </summary>
    /// <returns></returns>
    public List<BoardPieceVO> GetVisiblePieces()
    {
        var pieceList = new List<BoardPieceVO>();
        // When the rectangle is null, the board's own PieceList is returned rather than a copy.
        if (ScrollRectangle != null)
        {
            // Pieces are collected column by column, lowest row first within each column.
            for (int col = ScrollRectangle.X; col < ScrollRectangle.Right; col++)
            {
                for (int row = ScrollRectangle.Y; row < ScrollRectangle.Bottom; row++)
                {
                    BoardPieceVO piece = GetPieceAtTile(col, row);
                    if (piece != null)
                    {
                        pieceList.Add(piece);
                    }
                }
            }
        }
        else
        {
            pieceList = PieceList;
        }

        return pieceList;
    }

    /// <summary>
    /// Find out if the given field position is within the visible viewport
    /// </summary>
    /// <param name="col"></param>
    /// <param name="row"></param>
    /// <returns></returns>
    public bool IsPieceVisible(int col, int row)
    {
        return ScrollRectangle.Contains(col, row);
    }

    /// <summary>
    /// Adds a new piece in the board.
    /// The same as assign it. Convenient method. Should not be used in the model.
    /// Mainly because it should be able to handle the incoming and outgoing by dependency injection.
    /// </summary>
    /// <param name="value">The piece to add</param>
    public void AddPiece(BoardPieceVO value)
    {
        if (value != null)
        {
            // A piece already in PieceList is added again, because the list does not reject
            // duplicates.
            PieceList.Add(value);
            PieceCacheVo.AddPieceToCache(value);
            var tileVO = GetTileAt(value.Position);
            if (tileVO != null)
            {
                // The piece takes the tile's lock. If no tile exists at its position, HasLock is
                // left as it was.
                value.HasLock = tileVO.Locked;
            }

            // OnPieceUpdated fires before OnPieceAdded.
            if (OnPieceUpdated != null)
            {
                OnPieceUpdated(value);
            }

            if (OnPieceAdded != null)
            {
                OnPieceAdded(value);
            }
        }
    }

    public void UpdatePieceCache(BoardPieceVO value)
    {
        PieceCacheVo.UpdatePieceCache(value);
        if (OnPieceUpdated != null)
        {
            OnPieceUpdated(value);
        }
    }

    /// <summary>
    /// Check if a given piece is in the board.
    /// </summary>
    /// <param name="value">The piece to check</param>
    /// <returns>True if the given piece is in the board</returns>
    public bool HasPiece(BoardPieceVO value)
    {
        // This is a linear search by reference.
        bool hasPiece = PieceList.IndexOf(value) >= 0;
        return hasPiece;
    }

    public BoardPieceVO GetPieceAtTile(Point position)
    {
        return GetPieceAtTile(position.X, position.Y);
    }

    public BoardPieceVO GetPieceAtTile(int column, int row)
    {
        return PieceCacheVo.GetPieceAtTile(column, row);
    }

    /// <summary>
    /// Returns the piece at the given position. Slower than the cached version
    /// but allows querying the board in empty Tiles ( to verify color pieces positions and stuff),
    /// Returns null if none exist.
    /// </summary>
    /// <param name="position">Position of the board cell</param>
    /// <returns>The found piece or null</returns>
    public BoardPieceVO GetPieceAtTileExact(Point position)
    {
        BoardPieceVO boardPieceVo = null;
        // This is a linear scan that returns the first match in PieceList order. Because
        // PositionExact is rounded from the display vector, a moving piece is found at the cell it
        // is nearest to.
        for (int i = 0; i < PieceList.Count; i++)
        {
            BoardPieceVO piece = PieceList[i];
            if (piece.PositionExact == position)
            {
                boardPieceVo = piece;
                break;
            }
        }

        return boardPieceVo;
    }

    /// <summary>
    /// Returns the piece at the given position. Slower than the cached version
    /// but allows querying the board in empty Tiles ( to verify color pieces positions and stuff),
    /// Returns null if none exist.
    /// </summary>
    /// <param name="column">position</param>
    /// <param name="row">position</param>
    /// <returns>The found piece or null</returns>
    public BoardPieceVO GetPieceAtTileExact(int column, int row)
    {
        return GetPieceAtTileExact(new Point(column, row));
    }

    /// <summary>
    /// Returns piece with the given name, or null if none found. Can be slow for
    /// a lot of pieces in the piece list.
    /// </summary>
    /// <param name="pieceName">The name of the piece you are trying to find</param>
    /// <returns>The associated piece VO</returns>
    public BoardPieceVO GetPieceByName(string pieceName)
    {
        BoardPieceVO boardPieceVo = null;
        // If names repeat, the first match wins.
        for (int i = 0; i < PieceList.Count; i++)
        {
            BoardPieceVO piece = PieceList[i];
            if (piece.Name == pieceName)
            {
                boardPieceVo = piece;
                break;
            }
        }

        return boardPieceVo;
    }

    /// <summary>
    /// Returns the tile at the given position. Returns null if none exist.
    /// </summary>
    /// <param name="position">Position of the board cell</param>
    /// <returns>The associated tile VO or null if nothing is found</returns>
    public BoardTileVO GetTileAt(Point position)
    {
        return GetTileAt(position.X, position.Y);
    }

    /// <summary>
    /// Returns the tile at the given position. Returns null if none exist.
    /// The tile list needs to be in a well defined order in order for this to work.
    /// </summary>
    /// <param name="column">position</param>
    /// <param name="row">position</param>
    /// <returns>The associated tile VO or null if nothing is found</returns>
    public BoardTileVO GetTileAt(int column, int row)
    {
        // TileList must follow the same index layout as BoardMetrics; an index outside the list
        // gives null.
        int index = BoardHelper.BoardMetrics.FromPositionToIndex(column, row);
        BoardTileVO boardTileVo = index >= 0 && index < TileList.Count ? TileList[index] : null;

        return boardTileVo;
    }

    public void CachePiecePositions(bool useCurrentScrollRectangle = false)
    {
        // This dictionary is separate from PieceCacheVo and is read only by
        // GetPieceByCachedPosition. Each call starts from an empty dictionary.
        _pieceCacheDict = new Dictionary<int, BoardPieceVO>();
        for (int i = 0; i < PieceList.Count; i++)
        {
            BoardPieceVO piece = PieceList[i];
            if (!useCurrentScrollRectangle || ScrollRectangle.Contains(piece.Column, piece.Row))
            {
                // The key is Column*1000 + Row, so column 3, row 7 gives 3007. Rows must stay
                // within 0..999 for keys to stay distinct. A later piece on the same cell
                // overwrites an earlier one.
                int key = piece.Column*1000 + piece.Row;
                _pieceCacheDict[key] = piece;
            }
        }
    }

    public void RemovePieceFromCache(BoardPieceVO pieceVo)
    {
        // Uses the current Column and Row, so this must be called before the piece moves.
        int key = pieceVo.Column*1000 + pieceVo.Row;
        if (_pieceCacheDict.ContainsKey(key))
        {
            _pieceCacheDict.Remove(key);
        }
    }

    public void AddPieceToCache(BoardPieceVO pieceVo)
    {
        int key = pieceVo.Column*1000 + pieceVo.Row;
        _pieceCacheDict[key] = pieceVo;
    }

    public void ResetPieceCache()
    {
        // Replaces the cache instance and points every piece at the new one; references to the old
        // instance are not updated.
        PieceCacheVo = new BoardPieceCacheVO();
        PieceCacheVo.BoardVo = this;
        for (int i = 0; i < PieceList.Count; i++)
        {
            BoardPieceVO piece = PieceList[i];
            piece.BoardPieceCacheVo = PieceCacheVo;
            PieceCacheVo.AddPieceToCache(piece);
        }
    }

    public BoardPieceVO GetPieceByCachedPosition(Point position)
    {
        return GetPieceByCachedPosition(position.X, position.Y);
    }

    public BoardPieceVO GetPieceByCachedPosition(int column, int row)
    {
        int key = column*1000 + row;
        BoardPieceVO pieceVo;
        // Returns null for positions not stored by CachePiecePositions or AddPieceToCache.
        if (_pieceCacheDict.TryGetValue(key, out pieceVo))
        {
            return pieceVo;
        }

        return null;
    }
}
