using System.Collections.Generic;

public class BoardTileHelper
{

    /// <summary> Gets the tile list of the specified piece list. If the piece list
    /// is empty or null, the result will be empty as well. </summary>
    /// <param name="boardVo">Board model where the pieces are.</param>
    /// <param name="pieceList">Pieces whose tile list is wanted.</param>
    /// <param name="resultList"> The list that will contain the calculated tiles. If
    /// it is null, this method will create one. Tiles are appended to it.</param>
    /// <param name="skipBlockerPieces"> If the flag is set to true, the tiles of
    /// blocker pieces are not added to the result list.</param>
    /// <returns> The given list, because of easy use. </returns>
    public static List<BoardTileVO> GetTileListByPieces(BoardVO boardVo,
        List<BoardPieceVO> pieceList, List<BoardTileVO> resultList = null,
        bool skipBlockerPieces = false)
    {
        resultList = resultList != null ? resultList : new List<BoardTileVO>();

        int pieceCount = pieceList != null ? pieceList.Count : 0;
        for (int pieceIndex = 0; pieceIndex < pieceCount; pieceIndex++)
        {
            BoardPieceVO pieceVo = pieceList[pieceIndex];
            if (skipBlockerPieces && BoardPieceHelper.IsBlockerPiece(pieceVo))
            {
                continue;
            }
            BoardTileVO tileVo = boardVo.GetTileAt(pieceVo.Column, pieceVo.Row);
            resultList.Add(tileVo);
        }
        return resultList;
    }

    /// <summary>
    /// Each column step weighs 100 and each row step weighs 1, so rows never outweigh a column
    /// while rows stay under 100. For example, column 2, row 5 gives 205.
    /// </summary>
    const int DEPTH_RATIO_PER_ROW = 1;
    const int DEPTH_RATIO_PER_COLUMN = 100;

    /// <summary>
    /// One inner corner outweighs any position, e.g. 205 becomes 10205. Up to four corners add up.
    /// </summary>
    const int DEPTH_RATIO_PER_INNER_CORNER = 10000;

    /// <summary>
    /// Descending order: higher rows first, then higher columns.
    /// </summary>
    public static int SpatialTileCompareFunc(BoardTileVO a, BoardTileVO b)
    {
        if (a.Row < b.Row)
        {
            return 1;
        }
        else if (a.Row > b.Row)
        {
            return -1;
        }
        else if (a.Column < b.Column)
        {
            return 1;
        }
        else if (a.Column > b.Column)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Ascending by depth, so tiles with inner corners sort after all tiles without them.
    /// </summary>
    public static int TileDepthCompareFunc(BoardTileVO a, BoardTileVO b)
    {
        int depthA = GetTileDepth(a);
        int depthB = GetTileDepth(b);

        if (depthA < depthB)
        {
            return -1;
        }
        else if (depthA > depthB)
        {
            return 1;
        }

        return 0;
    }

    private static int GetTileDepth(BoardTileVO value)
    {
        int xRatio = value.Column * DEPTH_RATIO_PER_COLUMN;
        int yRatio = value.Row * DEPTH_RATIO_PER_ROW;
        // Counts an inner corner when both orthogonal neighbours are solid but the diagonal
        // between them is a hole or missing. The four checks cover the four corners.
        int xyRatioA = (
            IsNotHole(value.NeighbourReference.TileLeft)
            && IsNotHole(value.NeighbourReference.TileTop)
            && !IsNotHole(value.NeighbourReference.TileTopLeft)) ? DEPTH_RATIO_PER_INNER_CORNER : 0;

        int xyRatioB = (
            IsNotHole(value.NeighbourReference.TileTop)
            && IsNotHole(value.NeighbourReference.TileRight)
            && !IsNotHole(value.NeighbourReference.TileTopRight)) ? DEPTH_RATIO_PER_INNER_CORNER : 0;

        int xyRatioC = (
            IsNotHole(value.NeighbourReference.TileLeft)
            && IsNotHole(value.NeighbourReference.TileBottom)
            && !IsNotHole(value.NeighbourReference.TileBottomLeft)) ? DEPTH_RATIO_PER_INNER_CORNER : 0;

        int xyRatioD = (
            IsNotHole(value.NeighbourReference.TileBottom)
            && IsNotHole(value.NeighbourReference.TileRight)
            && !IsNotHole(value.NeighbourReference.TileBottomRight)) ? DEPTH_RATIO_PER_INNER_CORNER : 0;

        int depth = (xRatio + yRatio + xyRatioA + xyRatioB + xyRatioC + xyRatioD);
        return depth;
    }

    /// <summary>
    /// Null, Hole and None all count as holes.
    /// </summary>
    public static bool IsNotHole(BoardTileVO boardTileVo)
    {
        bool isNotHole = boardTileVo != null
            && (boardTileVo.BalancingTileVo.TileType != TileTypeEnum.Hole
                && boardTileVo.BalancingTileVo.TileType != TileTypeEnum.None);
        return isNotHole;
    }
}
