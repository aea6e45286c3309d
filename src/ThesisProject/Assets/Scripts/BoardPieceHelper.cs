/*
 * Static queries and edits over a board's piece list. They cover lookups by color, name or
 * neighbouring cell, a check that no two pieces share a cell, and in-place replacement. They also
 * give comparers for sorting by row then column, or column then row. Searches scan PieceList
 * linearly. Optional resultList arguments are appended to, not cleared, so several calls can
 * collect into one list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BoardPieceHelper
{
    /// <summary> Returns whether the piece is a blocker piece or not. </summary>
    /// <returns>True: the piece is a blocker, False: it's not.</returns>
    public static bool IsBlockerPiece(BoardPieceVO value)
    {
        bool isBlockerPiece = value.BalancingPieceVo.IsBlockerPiece();
        return isBlockerPiece;
    }

    /// <summary> Gets the list of pieces that have a specific color. </summary>
    public static List<BoardPieceVO> GetPiecesByColor(BoardVO boardVo,
        PieceColorEnum pieceColor, List<BoardPieceVO> resultList = null)
    {
        // A passed list is appended to and returned, not cleared.
        resultList = resultList != null ? resultList : new List<BoardPieceVO>();
        foreach (BoardPieceVO pieceVo in boardVo.PieceList)
        {
            if (pieceVo.BalancingPieceVo.Color == pieceColor)
            {
                resultList.Add(pieceVo);
            }
        }
        return resultList;
    }
    public static BoardPieceVO GetPieceByName(BoardVO boardVo, string pieceName)
    {
        BoardPieceVO result = null;
        foreach (BoardPieceVO pieceVo in boardVo.PieceList)
        {
            if (pieceVo.Name == pieceName)
            {
                result = pieceVo;
                break;
            }
        }
        return result;
    }

    public static void TestPiecesForSamePosition(BoardVO boardVo)
    {
        // Every piece is checked against every later piece, so the cost grows with the square of
        // the count; the first shared cell throws with both names.
        for (int i = 0; i < boardVo.PieceList.Count; i++)
        {
            BoardPieceVO piece1 = boardVo.PieceList[i];
            for (int j = i + 1; j < boardVo.PieceList.Count; j++)
            {
                BoardPieceVO piece2 = boardVo.PieceList[j];
                if (piece1.Column == piece2.Column && piece1.Row == piece2.Row)
                {
                    throw new Exception("Pieces on the same position! " +
                        piece1.Name + "," + piece2.Name);
                }
            }
        }
    }


    /// <summary>
    /// Neighbour offsets as (column, row): -1 column, -1 row, +1 column, +1 row; diagonals are not
    /// included.
    /// </summary>
    private static readonly List<Point> AdjacentOffsetList = new List<Point> {
        new Point(-1, 0),
        new Point(0, -1),
        new Point(1, 0),
        new Point(0, 1)
    };

    public static void ReplacePiece(BoardVO board, BoardPieceVO oldPiece, BoardPieceVO newPiece)
    {
        // Copy the name from the oldPiece to the new one
        if (oldPiece != null && newPiece != null && oldPiece.Name != newPiece.Name)
        {
            newPiece.Name = oldPiece.Name;
        }

        // The name is copied even when oldPiece is not in the list. If old is found and new is
        // given, new takes the old slot and list order is kept. If old is found and new is null,
        // old is removed. If old is missing or null and new is given, new is appended. Otherwise
        // nothing changes.
        int index = oldPiece != null ? board.PieceList.IndexOf(oldPiece) : -1;
        if (index >= 0 && newPiece != null)
        {
            board.PieceList[index] = newPiece;
        }
        else if (index >= 0)
        {
            board.PieceList.RemoveAt(index);
        }
        else if (newPiece != null)
        {
            board.PieceList.Add(newPiece);
        }
    }


    public static bool IsReplicatingBlocker(BoardPieceVO pieceVo)
    {
        bool isReplicatingBlocker = pieceVo.BalancingPieceVo.IsBlockerPiece()
            && pieceVo.BalancingPieceVo.BlockerPieceType == BlockerPieceTypeEnum.Replicating_Blocker;
        return isReplicatingBlocker;
    }

    public static List<BoardPieceVO> GetAdjacentPieces(int column, int row, BoardVO boardVo, List<BoardPieceVO> resultList = null)
    {
        if (resultList == null)
        {
            resultList = new List<BoardPieceVO>();
        }

        BoardAreaVO boardArea = boardVo.ScrollRectangle;
        foreach (Point point in AdjacentOffsetList)
        {
            int newColumn = point.X + column;
            int newRow = point.Y + row;
            // Cells outside the scroll rectangle are skipped, and a piece already in resultList is
            // not added again, so repeated calls on one list gather distinct neighbours.
            if (boardArea.Contains(newColumn, newRow))
            {
                BoardPieceVO adjacentPieceVo = boardVo.GetPieceAtTile(newColumn, newRow);
                if (adjacentPieceVo != null && resultList.IndexOf(adjacentPieceVo) < 0)
                {
                    resultList.Add(adjacentPieceVo);
                }
            }
        }
        return resultList;
    }


    public static int LeftToRightTopToBottomOrderPieceCompareFunc(BoardPieceVO a, BoardPieceVO b)
    {
        // Row first, then column, both ascending: column 5, row 0 sorts before column 0, row 1.
        if (a.Row < b.Row)
        {
            return -1;
        }
        else if (a.Row > b.Row)
        {
            return 1;
        }
        else if (a.Column < b.Column)
        {
            return -1;
        }
        else if (a.Column > b.Column)
        {
            return 1;
        }
        return 0;
    }

    public static int TopToBottomLeftToRightOrderPieceCompareFunc(BoardPieceVO a, BoardPieceVO b)
    {
        // Column first, then row: column 0, row 5 sorts before column 1, row 0.
        if (a.Column < b.Column)
        {
            return -1;
        }
        else if (a.Column > b.Column)
        {
            return 1;
        }
        else if (a.Row < b.Row)
        {
            return -1;
        }
        else if (a.Row > b.Row)
        {
            return 1;
        }
        return 0;
    }

    public static bool HasPieceWithColor(List<BalancingPieceVO> balancingPieceList, PieceColorEnum pieceColor)
    {
        bool result = false;
        int pieceCount = balancingPieceList.Count;
        // The loop stops at the first piece of the color, and an empty list gives false.
        for (int pieceIndex = 0; pieceIndex < pieceCount; pieceIndex++)
        {
            BalancingPieceVO pieceVo = balancingPieceList[pieceIndex];
            if (pieceVo.Color == pieceColor)
            {
                result = true;
                break;
            }
        }
        return result;
    }
}
