/*
 * Describes a board tile and its links to the tiles around it. A tile can stack more tiles through
 * TopTile, forming a chain. AddTileLayer appends to the top of that chain, and Locked,
 * TargetingPriority and HasTileLayer fold over the whole chain. The neighbour reference object
 * holds eight neighbour slots. These must be assigned before Init builds the neighbour lists and
 * open-edge flags, and calling Init again rebuilds them from the current slots.
 */
using System.Collections.Generic;
using com.elroria.ggLog;

public class BoardTileNeighbourReferenceVO
{
    public bool OpenEdgeLeft;
	public bool OpenEdgeRight;
	public bool OpenEdgeTop;
	public bool OpenEdgeBottom;
	
	public BoardTileVO TileLeft;
	public BoardTileVO TileRight;
	public BoardTileVO TileTop;
	public BoardTileVO TileBottom;
	public BoardTileVO TileTopLeft;
	public BoardTileVO TileTopRight;
	public BoardTileVO TileBottomLeft;
	public BoardTileVO TileBottomRight;
	public List<BoardTileVO> TileList;
    public List<BoardTileVO> CrossNeighboursList;

    public BoardTileNeighbourReferenceVO ()
    {
    }
    

	/// <summary>
	/// TileList gets the orthogonal neighbours and then the diagonals, skipping nulls, while
	/// CrossNeighboursList keeps only the orthogonal ones. A corner tile with only right, bottom
	/// and bottom-right neighbours ends with 3 and 2 entries.
	/// </summary>
	public void Init()
	{
		TileList = new List<BoardTileVO>();
        CrossNeighboursList = new List<BoardTileVO>();
		
		if( TileLeft != null )
        {
            TileList.Add(TileLeft);
            CrossNeighboursList.Add(TileLeft);
        }
        if (TileRight != null)
        {
            TileList.Add(TileRight);
            CrossNeighboursList.Add(TileRight);
        }
        if (TileTop != null)
        {
            TileList.Add(TileTop);
            CrossNeighboursList.Add(TileTop);
        }
        if (TileBottom != null)
        {
            TileList.Add(TileBottom);
            CrossNeighboursList.Add(TileBottom);
        }
        if (TileTopLeft != null)
			TileList.Add( TileTopLeft );
		if( TileTopRight != null )
			TileList.Add( TileTopRight );
		if( TileBottomLeft != null )
			TileList.Add( TileBottomLeft );
		if( TileBottomRight != null )
			TileList.Add( TileBottomRight );

        // Open-edge flags are set only for the four sides; diagonals are not checked.
        OpenEdgeLeft = isHole(TileLeft);
        OpenEdgeRight = isHole(TileRight);
        OpenEdgeTop = isHole(TileTop);
        OpenEdgeBottom = isHole(TileBottom);
    }

    private static bool isHole(BoardTileVO boardTileVo)
    {
        // A side counts as open when the neighbour is missing or its tile type is the enum default
        // or None. A non-null neighbour must have a BalancingTileVo.
        var isHole = boardTileVo == null || boardTileVo.BalancingTileVo.TileType == default(TileTypeEnum) || boardTileVo.BalancingTileVo.TileType == TileTypeEnum.None;
        return isHole;
    }
}

/// <summary>
/// Represents an authored tile as part of the play board.
/// </summary>
public class BoardTileVO
{
    public BoardTileNeighbourReferenceVO NeighbourReference;
	public BoardOperation AttachedOperation;

	/// <summary>
	/// The counter is shared by all tiles and incremented before use, so the first tile created is
	/// named tile_2.
	/// </summary>
	static int _counter = 1;

    public BoardTileVO()
    {
        this.Name = "tile_" + (_counter = _counter + 1);
        NeighbourReference = new BoardTileNeighbourReferenceVO();

    }
	
	/// <summary>
	/// An X component of this tile position.
	/// </summary>
	public int Column { get; set; }
	
	/// <summary>
	/// A Y component of this tile position.
	/// </summary>
	public int Row { get; set; }
	
	/// <summary>
	/// A name representing this tile.
	/// </summary>
	public string Name { get; private set; }

    public bool LightTile { get; set; }

    /// <summary>
    /// Reference to the balancing tile this tile represents.
    /// </summary>
    
    public BalancingTileVO BalancingTileVo { get; set; }

	public bool Locked 
	{ 
		// The recursion through TopTile makes the tile locked if it or any tile stacked above it
		// is locked.
		get{ return (BalancingTileVo != null && BalancingTileVo.Locked) || (TopTile != null && TopTile.Locked); }
	}

	public int TargetingPriority
	{
		// Priorities add up down the stack, and a missing balancing tile counts as 0; a base of 2
		// under a top layer of 3 gives 5.
		get{ return (BalancingTileVo != null ? BalancingTileVo.TargetingPriority : 0) + (TopTile != null ? TopTile.TargetingPriority : 0); }
		}

    public Point Position
    {
		get{ return new Point( Column, Row ); }
    	set{
				Column = value.X;
				Row= value.Y;
    		}
	}

    public BoardTileVO TopTile { get; set; }

    /// <summary>
    /// Returns true if this tile has a tile layer of the exact specified type.
    /// </summary>
    public bool HasTileLayer(TileTypeEnum tileType)
    {
        return BalancingTileVo.TileType == tileType || (TopTile != null && TopTile.HasTileLayer(tileType));
    }


    /// <summary>
    /// Recurses to the topmost layer and attaches there, so layers keep their insertion order from
    /// the bottom up.
    /// </summary>
    public void AddTileLayer(BoardTileVO tile)
    {
        if (TopTile != null)
        {
            TopTile.AddTileLayer(tile);
        }
        else
        {
            TopTile = tile;
        }
    }

    public override string ToString()
    {
        string result = Name + " " + Column + " " + Row;
        return result;
    }
}
