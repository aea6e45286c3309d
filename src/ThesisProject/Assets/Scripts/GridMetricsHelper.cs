/// <summary>
/// Converts between a cell's index in a row-major grid (index = row * width + column) and its column and row.
/// </summary>
public class GridMetricsHelper
{
    private int _width;
    private int _height;

    public void Init(int width, int height)
    {
        _width = width;
        _height = height;
    }

    public int FromIndexToColumn(int index)
    {
        return index % _width;
    }

    public int FromIndexToRow(int index)
    {
        return index / _width;
    }

    /// <summary>
    /// The index of the cell, or -1 when the column or row lies outside the grid.
    /// </summary>
    public int FromPositionToIndex(int column, int row)
    {
        if (column < 0 || column >= _width || row < 0 || row >= _height)
        {
            return -1;
        }
        return row * _width + column;
    }
}
