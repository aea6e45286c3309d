using System;
using UnityEngine;

/// <summary>
/// Represents the position of a piece in the board, including a sub offset
/// Useful for when falling across multiple rows simultaneously.
/// </summary>
public class BoardPositionVO : IEquatable<BoardPositionVO>
{
    public int Column;
    public int Row;
    public float RowOffset = 0;
    public float ColumnOffset = 0;

    public BoardPositionVO(int column = 0, int row = 0)
    {
        Column = column;
        Row = row;
    }

    public float DistanceTo(BoardPositionVO positionVo)
    {
        // From (0, 0) to (3, 4) the result is 5.
        return Mathf.Sqrt((positionVo.Column - Column)*(positionVo.Column - Column) + (positionVo.Row - Row)*(positionVo.Row - Row));
    }

    public override string ToString()
    {
        return Column + "." + Row;
    }

    /// <summary>
    /// Only Column and Row are compared; RowOffset and ColumnOffset are ignored.
    /// </summary>
    public bool Equals(BoardPositionVO other)
    {
        if (other == null)
        {
            return false;
        }

        if (Column == other.Column && Row == other.Row)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Offsets are not copied here, and a Clone starts with offsets of 0.
    /// </summary>
    public void CopyFrom(BoardPositionVO position)
    {
        Column = position.Column;
        Row = position.Row;
    }

    public BoardPositionVO Clone()
    {
        return new BoardPositionVO(Column, Row);
    }
}
