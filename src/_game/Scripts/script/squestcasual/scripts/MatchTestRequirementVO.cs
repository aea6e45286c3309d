/*
 * Holds a shape's bounding size and cell offsets. The offsets are kept both in insertion order and
 * in a dictionary keyed by BoardHelper.GetNumericKeyFromPosition, for lookups by column and row.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatchTestRequirementVO
{
    public int BoundWidth { get; set; }

    public int BoundHeight { get; set; }

    private List<Point> _localPositionList;
    public List<Point> LocalPositionList { get { return _localPositionList; } }

    private Dictionary<int, Point> _localPositionDictionary;

    public MatchTestRequirementVO()
    {
        // Defaults to a 1 by 1 bound with no cells.
        BoundWidth = 1;
        BoundHeight = 1;

        _localPositionList = new List<Point>();

        _localPositionDictionary = new Dictionary<int, Point>();
    }

    public void AddLocalPosition(Point value)
    {
        _localPositionList.Add(value);
        // Dictionary.Add throws on a key already present, so adding the same position twice fails.
        _localPositionDictionary.Add(BoardHelper.GetNumericKeyFromPosition(value.X, value.Y), value);
    }

    public bool HasLocalPositionAt(int column, int row)
    {
        Point position = GetLocalPositionAt(column, row);
        // GetLocalPositionAt returns (-1, -1) when no cell is stored there, and X > -1 tests for
        // that.
        bool result = position.X > -1;
        return result;
    }

    public Point GetLocalPositionAt(int column, int row)
    {
        int numericKey = BoardHelper.GetNumericKeyFromPosition(column, row);

        if (_localPositionDictionary.ContainsKey(numericKey))
        {
            return _localPositionDictionary[numericKey];
        }

        return new Point(-1, -1);
    }

    public bool IsWellFormated()
    {
        // True only with positive bounds and at least one cell.
        return (BoundWidth > 0 && BoundHeight > 0 && _localPositionList.Count > 0);
    }
}
