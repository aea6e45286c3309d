/*
 * Stores a rectangle of board cells as an origin column and row plus a width and height, and
 * derives its edges, center, containment and distance from those four values. Right and Bottom are
 * exclusive, so an area at 2.3 sized 4x5 contains columns 2 to 5 and rows 3 to 7. The constructor
 * writes through SetTo, and Clone and Equals work field by field.
 */
using UnityEngine;

/// <summary>
/// Reusable data representation of an area - width, height, position.
/// </summary>
public class BoardAreaVO
{
    public BoardAreaVO(int startCol = 0, int startRow = 0, int colW = 0, int rowH = 0)
    {
        SetTo(startCol, startRow, colW, rowH);
    }

    public int X { get; set; }
    public int Y { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }

    public int Left
    {
        get { return X; }
    }

    public int Top
    {
        get { return Y; }
    }

    public int Right
    {
        get { return X + Width; }
    }

    public int Bottom
    {
        get { return Y + Height; }
    }

    public BoardPositionVO CenterPosition
    {
        // The cast truncates, so X=1 and Width=3 give a center column of (int)2.5 = 2.
        get { return new BoardPositionVO((int) (X + Width*0.5f), (int) (Y + Height*0.5f)); }
    }

    /// <summary>
    /// Shrinks the area by the same amount on both sides: 0.0 6x6 deflated by (1, 2) becomes 1.2
    /// 4x2. Nothing clamps the size, so it can go to zero or below, and Contains then matches no
    /// cell.
    /// </summary>
    public void Deflate(int cols, int rows)
    {
        X += cols;
        Width -= cols*2;
        Y += rows;
        Height -= rows*2;
    }

    /// <summary>
    /// Distance between the center of this area and a position
    /// in the board scale. (not necessarily a specific col/row)
    /// </summary>
    /// <param name="boardPosition"></param>
    /// <returns>piece distance from origin of this area</returns>
    public float DistanceTo(BoardPositionVO boardPosition)
    {
        // Unlike CenterPosition, the center keeps its fraction here, so a 3-wide area at X=1
        // measures from column 2.5.
        var areaCenter = new Vector2(X + Width*0.5f, Y + Height*0.5f);
        return Vector2.Distance(new Vector2(boardPosition.Column, boardPosition.Row), areaCenter);
    }

    public bool ContainsPosition(BoardPositionVO boardPositionVo)
    {
        return Contains(boardPositionVo.Column, boardPositionVo.Row);
    }

    public bool ContainsPosition(int column, int row)
    {
        return Contains(column, row);
    }

    public bool Contains(int column, int row)
    {
        // Half-open bounds: the lower edges are included and X + Width and Y + Height are not.
        return column >= X && column < X + Width && row >= Y && row < Y + Height;
    }

    public void SetTo(int startCol, int startRow, int colW, int rowH)
    {
        X = startCol;
        Y = startRow;
        Width = colW;
        Height = rowH;
    }

    public BoardAreaVO Clone()
    {
        var clone = new BoardAreaVO(X, Y, Width, Height);
        return clone;
    }

    /// <summary>
    /// This overload compares all four fields. It does not override object.Equals or GetHashCode,
    /// so == and default collection lookups still compare references.
    /// </summary>
    public bool Equals(BoardAreaVO area)
    {
        if (area == null)
        {
            return false;
        }

        return area.X == X && area.Y == Y && area.Width == Width && area.Height == Height;
    }

    public override string ToString()
    {
        return X + "." + Y + " " + Width + "x" + Height;
    }
}
