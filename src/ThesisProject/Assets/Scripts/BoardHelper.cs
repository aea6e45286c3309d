/*
 * Static helpers shared by board code. They cover tile-type tests, bounds and adjacency checks for
 * swaps, conversions between grid positions, list indices, keys and display space, camera-view
 * clamping, Spine skeleton resets and a UI helper. State is static and global: Columns and Rows
 * must be set before the index and space conversions run, because those read them instead of a
 * board. Display conversions flip the row axis, so row 0 gets the greatest y.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class BoardHelper
{
    /// <summary>
    /// Numeric keys are row * 1000 + column, so (column 3, row 2) gives 2003; keys stay distinct
    /// only while columns are below 1000.
    /// </summary>
    private const int NumericKeyOffset = 1000;
    public const float TileWidth = 1f;
    public const float TileHeight = 1f;


    public static bool FreeActivation = false;
    public static int Columns { get; set; }
    public static int Rows { get; set; }

    public static float CurrentTime { get; set; }

    public static float DeltaTime { get; set; }

    public static GridMetricsHelper BoardMetrics = new GridMetricsHelper();

    public static bool CanTileContainPiece(BoardTileVO boardTileVo)
    {
        // A null tile counts as type None, so it can't hold a piece.
        TileTypeEnum tileType = boardTileVo != null ? boardTileVo.BalancingTileVo.TileType : TileTypeEnum.None;
        bool canTileContainPiece = CanTileContainPiece(tileType);
        return canTileContainPiece;
    }

    public static bool IsTileNotEmpty(BoardTileVO boardTileVo)
    {
        // Same test as CanTileContainPiece: false for null, None and Hole tiles.
        TileTypeEnum tileType = boardTileVo != null ? boardTileVo.BalancingTileVo.TileType : TileTypeEnum.None;
        bool canTileContainPiece = CanTileContainPiece(tileType);
        return canTileContainPiece;
    }

    public static bool IsWalkableHoleTile(BoardTileVO boardTileVo)
    {
        // A null tile is not a hole; only a tile whose balancing type is Hole passes.
        bool isWalkableHoleTile = boardTileVo != null && boardTileVo.BalancingTileVo.TileType == TileTypeEnum.Hole;
        return isWalkableHoleTile;

    }

    public static bool CanTileContainPiece(TileTypeEnum cellType)
    {
        bool canTileContainPiece = true;
        // Only None and Hole refuse pieces; every other tile type can hold one.
        switch (cellType)
        {
            case TileTypeEnum.None:
            case TileTypeEnum.Hole:
                canTileContainPiece = false;
                break;
            default:
                break;
        }
        return canTileContainPiece;
    }

    public static bool IsTileTypeObstacle(TileTypeEnum cellType)
    {
        bool isTileTypeObstacle = false;
        // Only None counts as an obstacle, so a Hole is not an obstacle even though it can't hold
        // a piece.
        switch (cellType)
        {
            case TileTypeEnum.None:
                isTileTypeObstacle = true;
                break;
            default:
                break;
        }
        return isTileTypeObstacle;
    }

    public static bool IsPositionWithinBoardBounds(Point position, BoardVO boardVo)
    {
        return IsPositionWithinBoardBounds(position.X, position.Y, boardVo);
    }

    public static bool IsPositionWithinBoardBounds(int x, int y, BoardVO boardVo)
    {
        // The check is half-open: with Width 8, x = 7 is inside and x = 8 is outside.
        return x >= 0 && y >= 0 && x < boardVo.Width && y < boardVo.Height;
    }

    public static bool IsPiecesSwitchEnable(BoardPieceVO piece1, BoardPieceVO piece2, BoardVO boardVo)
    {
        int dColumn = piece1.Column - piece2.Column;
        int dRow = piece1.Row - piece2.Row;
        // The pieces must differ by exactly one in one axis and zero in the other, so diagonals
        // and the same cell fail. The illegal-movements cheat skips this adjacency test but not
        // the tile lock checks.
        bool adjacent = (Mathf.Abs(dColumn) == 1 && dRow == 0) || (dColumn == 0 && Mathf.Abs(dRow) == 1) || CheatConstants.IllegalMovementsEnabled;
        return adjacent && IsTileOfThePieceSwitchable(piece1, boardVo) && IsTileOfThePieceSwitchable(piece2, boardVo);
    }

    public static bool IsTileOfThePieceSwitchable(BoardPieceVO piece, BoardVO boardVo)
    {
        // IsTileSwitchable reads Locked on this tile, so there must be a tile at the piece's cell.
        BoardTileVO tile = boardVo.GetTileAt(piece.Column, piece.Row);
        return IsTileSwitchable(tile);
    }

    public static Point AddDirection(Point direction1, Point direction2)
    {
        return new Point(
            direction1.X + direction1.Y * direction2.X,
            direction1.Y - direction1.X * direction2.X);
    }

    public static List<Point> GetObstacleTilePositionList(BalancingBoardVO balancingBoard)
    {
        List<Point> result = new List<Point>();
        int tileCount = balancingBoard.TileTypeList.Count;
        // The flat tile-type list is walked in order, and each obstacle index is mapped to column
        // and row through BoardMetrics, so results come in list order.
        for (int i = 0; i < tileCount; i++)
        {
            TileTypeEnum tileType = balancingBoard.TileTypeList[i];
            bool isObstacle = BoardHelper.IsTileTypeObstacle(tileType);
            if (isObstacle)
            {
                int column = BoardMetrics.FromIndexToColumn(i);
                int row = BoardMetrics.FromIndexToRow(i);
                Point position = new Point(column, row);
                result.Add(position);
            }
        }
        return result;
    }

    public static string GetKeyFromPosition(int column, int row)
    {
        // Column comes first in the string key, so (4, 7) gives "4_7"; the numeric key puts row
        // first.
        return column + "_" + row;
    }

    public static int GetNumericKeyFromPosition(int column, int row)
    {
        int result = row * NumericKeyOffset + column;
        return result;
    }

    public static int GetNumericKeyFromPosition(Point pos)
    {
        int result = pos.Y * NumericKeyOffset + pos.X;
        return result;
    }

    public static int GetIndexFromPosition(Point pos)
    {
        // Row-major index from the static Columns: with Columns 9, (2, 3) gives 29.
        int result = pos.Y * Columns + pos.X;
        return result;
    }

    public static int GetIndexFromPosition(int x, int y)
    {
        int result = y * Columns + x;
        return result;
    }

    public static Point GetPositionFromIndex(int index)
    {
        // Reverses GetIndexFromPosition: with Columns 9, index 29 gives (2, 3). Columns of 0 makes
        // the division throw.
        return new Point(index % Columns, index / Columns);
    }

    public static Vector2 GetSpacePosition(Point position)
    {
        // The row is mirrored against Rows: with Rows 9 and a zero offset, row 0 goes to y 8 and
        // row 8 to y 0.
        Vector2 result = new Vector2(
            position.X + BoardConstants.BoardDisplayOffset.x,
            Rows - position.Y + BoardConstants.BoardDisplayOffset.y - 1);
        return result;
    }

    public static Vector2 GetSpacePosition(float column, float row)
    {
        // Float version of the same mapping, so a row of 2.5 gives Rows - 3.5 plus the offset.
        Vector2 result = new Vector2(
            column + BoardConstants.BoardDisplayOffset.x,
            Rows - row + BoardConstants.BoardDisplayOffset.y - 1);
        return result;
    }

    public static Vector2 WorldToBoardPosition(Vector2 position, GameObject boardGameObject)
    {
        // The point is moved into the board object's local space, and y is mirrored as Rows - y.
        Vector3 localPosition = boardGameObject.transform.InverseTransformPoint(position);
        Vector2 result = new Vector2(localPosition.x, -localPosition.y + Rows);
        return result;
    }

    public static Vector2 ScreenToBoardPosition(Vector2 position, GameObject boardGameObject)
    {
        // Camera.main is used, so a camera tagged MainCamera must exist.
        return WorldToBoardPosition(Camera.main.ScreenToWorldPoint(position), boardGameObject);
    }

    public static Vector2 GetSpacePositionForHiddenObject(int column, int row, int width, int height)
    {
        // Centers an object spanning width by height cells from its first cell: column 2, row 1,
        // width 3, height 2 gives center (3, 1.5), so y = Rows - 1.5.
        float left = (width - 1) / 2.0f;
        float bottom = (height - 1) / 2.0f;
        float centerX = column + left;
        float centerY = row + bottom;
        Vector2 result = new Vector2(centerX, Rows - centerY);
        return result;
    }

    public static void PrintBoard(BoardVO board)
    {
        Dictionary<string, BoardPieceVO> dictionary = new Dictionary<string, BoardPieceVO>();
        foreach (var piece in board.PieceList)
        {
            string posKey = piece.Column + "_" + piece.Row;
            // Two pieces on one cell make Dictionary.Add throw here.
            dictionary.Add(posKey, piece);
        }

        string boardStr = string.Empty;
        for (int row = 0; row < board.Rows; row++)
        {
            for (int col = 0; col < board.Columns; col++)
            {
                string posKey = col + "_" + row;
                BoardPieceVO pieceVo;
                if (dictionary.TryGetValue(posKey, out pieceVo))
                {
                    boardStr += " " + pieceVo.BalancingPieceVo.Color;
                }
                else
                {
                    boardStr += " " + "v";
                }
            }
            boardStr += Environment.NewLine;
        }
    }

    public static int CalculateStarsAmount(int scoreAmount, int[] starThresholds)
    {
        int result = 0;
        // Counts every threshold at or below the score, in any order: score 1500 with [1000, 2000,
        // 3000] gives 1, and an empty array gives 0.
        for (int i = 0; i < starThresholds.Length; i++)
        {
            if (starThresholds[i] <= scoreAmount)
            {
                result++;
            }
        }
        return result;
    }

    public static BoardPieceVO GetBoardPieceFromListByPosition(int column, int row, List<BoardPieceVO> boardPieceVoList)
    {
        BoardPieceVO result = null;
        // Linear scan that returns the first piece at the cell, or null.
        foreach (BoardPieceVO pieceVo in boardPieceVoList)
        {
            if (pieceVo.Column == column && pieceVo.Row == row)
            {
                result = pieceVo;
                break;
            }
        }
        return result;
    }

    public static List<Point> ExtractPiecePositions(List<BoardPieceVO> pieceList)
    {
        List<Point> result = new List<Point>();
        int pieceCount = pieceList.Count;
        for (int i = 0; i < pieceCount; i++)
        {
            BoardPieceVO boardPieceVo = pieceList[i];
            Point pos;
            pos = new Point
            {
                X = boardPieceVo.Column,
                Y = boardPieceVo.Row
            };
            result.Add(pos);
        }
        return result;
    }

    /// <summary>
    /// The counter is static and shared by every caller, so with no prefix the first call gives
    /// "object_1" and the next "object_2"; an empty prefix also becomes "object_".
    /// </summary>
    private static int _nameCounter = 1;
    public static string GetUniqueName(string namePrefix = null)
    {
        if (string.IsNullOrEmpty(namePrefix))
        {
            namePrefix = "object_";
        }
        string result = namePrefix + (_nameCounter++);
        return result;
    }

    public static bool IsTileSwitchable(BoardTileVO boardTileVo)
    {
        // Switching, gravity and shuffling all come down to the same test: the tile is not Locked.
        bool result = !boardTileVo.Locked;
        return result;
    }

    public static bool IsTileAffectedByGravity(BoardTileVO boardTileVo)
    {
        bool result = !boardTileVo.Locked;
        return result;
    }

    public static bool IsTileAffectedByShuffling(BoardTileVO boardTileVo)
    {
        bool result = !boardTileVo.Locked;
        return result;
    }

    /// <summary>
    /// Scratch vector shared by both GetDistance overloads; z stays 0, so the magnitude is the
    /// planar distance, such as 5 for (3, 4) from (0, 0).
    /// </summary>
    private static Vector3 _helperV = Vector3.zero;
    public static float GetDistance(float column, float row, float startColumn = 0f, float startRow = 0f)
    {
        _helperV.x = column - startColumn;
        _helperV.y = row - startRow;
        return _helperV.magnitude;
    }

    public static float GetDistance(Point point1, Point point2)
    {
        _helperV.x = point1.X - point2.X;
        _helperV.y = point1.Y - point2.Y;
        return _helperV.magnitude;
    }

    public static bool isPieceSwitchable(BoardPieceVO boardPieceVO)
    {
        // A piece can be switched if its balancing data allows it, or, with the illegal-movements
        // cheat on, if it is not a blocker piece.
        return boardPieceVO.BalancingPieceVo.Switchable ||
                (CheatConstants.IllegalMovementsEnabled &&
                    boardPieceVO.BalancingPieceVo.PieceType != PieceTypeEnum.BlockerPiece);
    }

    public static BoardAreaVO GetBoardActiveBoardArea(BoardPositionVO startPosition, int boardTotalWidth, int boardTotalHeight)
    {
        // Builds a fixed 9 by 9 area whose corner is the mirrored start shifted back by
        // FloorToInt(4.5) = 4: start (2, -3) with height 12 gives corner (-6, 5).
        BoardAreaVO result = new BoardAreaVO(0, 0, 0, 0);
        Point topLeft = new Point(-(startPosition.Column), boardTotalHeight + startPosition.Row);
        result.X = topLeft.X - Mathf.FloorToInt(4.5f);
        result.Y = topLeft.Y - Mathf.FloorToInt(4.5f);
        result.Width = 9;
        result.Height = 9;
        return result;
    }

    public static BoardPositionVO GetBoardCenterPosition(BoardPositionVO startViewPosition, int boardTotalWidth, int boardTotalHeight)
    {
        BoardPositionVO result = new BoardPositionVO(0, 0);
        // The view position is negated into view coordinates, then clamped. With width 9 or more,
        // the column stays between -(width - 5) and -4, so width 12 turns -10 into -7. Narrower
        // boards only cap the column at 0.
        float column = -(startViewPosition.Column);
        float row = -boardTotalHeight + startViewPosition.Row;

        float clampLeftLimit = 0f;
        float clampRightLimit = -999f;
        if (boardTotalWidth >= 9)
        {
            clampLeftLimit = -4f;
            clampRightLimit = -(boardTotalWidth - 4.5f - 0.5f);
        }

        float clampTopLimit = -boardTotalHeight + 4.5f - 0.5f;
        float clampBottomLimit = -5f;

        float newColumnCenter = Math.Max(column, clampRightLimit);
        newColumnCenter = Math.Min(newColumnCenter, clampLeftLimit);
        float newRowCenter = row;
        // The row stays between -height + 4 and -5: with height 15, -13 becomes -11, -2 becomes -5
        // and -8 stays. With height 9 or less, both limits meet and every row becomes -5.
        if (row <= clampBottomLimit && row > clampTopLimit)
        {
            newRowCenter = row;
        }
        else if (row <= clampTopLimit)
        {
            newRowCenter = clampTopLimit;
        }
        else
        {
            newRowCenter = clampBottomLimit;
        }

        column = newColumnCenter;
        row = newRowCenter;
        // Both % and the int cast truncate toward zero, so -7.5 gives Column -7 and ColumnOffset
        // -0.5.
        result.ColumnOffset = column % 1;
        result.RowOffset = row % 1;
        result.Column = (int)column;
        result.Row = (int)row;
        return result;
    }

    public static void ResetSkeletonAnimation(SkeletonAnimation skeletonAnimation)
    {
        // Resets the atlas assets, then the skeleton data asset, then the component, skipping any
        // step whose object is null.
        if (skeletonAnimation != null)
        {
            if (skeletonAnimation.skeletonDataAsset != null)
            {
                if (skeletonAnimation.skeletonDataAsset.atlasAssets != null)
                {
                    foreach (AtlasAsset atlasAsset in skeletonAnimation.skeletonDataAsset.atlasAssets)
                    {
                        atlasAsset.Reset();
                    }
                }
                skeletonAnimation.skeletonDataAsset.Reset();
            }
            skeletonAnimation.Reset();
        }
    }

    public static void RestartSkeletonAnimation(SkeletonAnimation skeletonAnimation)
    {
        if (skeletonAnimation != null)
        {
            // The skeleton is returned to its setup pose before the component reset; the data
            // assets are left alone.
            if (skeletonAnimation.skeleton != null)
            {
                skeletonAnimation.skeleton.SetToSetupPose();
            }
            skeletonAnimation.Reset();
        }
    }

    public static void DisableUiInteraction(GameObject boardCanvas)
    {
        // Only the window on top is destroyed, by its name. Raycast blocking is then turned off on
        // the first CanvasGroup under the board canvas, so that group stops taking pointer input.
        GameObject popup = Com.ElroRia.CasualUI.CasualUIManager.Instance.WindowOnTop;
        if (popup)
        {
            Com.ElroRia.CasualUI.CasualUIManager.Instance.DestroyWindow(popup.name);
        }
        CanvasGroup popupRaycast = boardCanvas.GetComponentInChildren<CanvasGroup>();
        popupRaycast.blocksRaycasts = false;
    }
}
