/*
 * Maps each board direction to a unit grid step, its reverse, its left and right normals and a
 * lowercase label, using fixed dictionaries. It also maps a vector or a point back to a direction.
 * The grid's y axis grows downward: Down is (0, 1) and Up is (0, -1). Every getter indexes its
 * dictionary directly, so a direction missing from a table throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardDirectionEnumHelper
{
    #region Methods

    public static Point GetDirectionVector(BoardDirectionEnum boardDirection)
    {
        return DirectionVectorDictionary[boardDirection];
    }

    public static Point GetReverseDirectionVector(BoardDirectionEnum boardDirection)
    {
        // Each entry is the negation of the direction vector; for example, Left (-1, 0) reverses
        // to (1, 0).
        return ReverseDirectionVectorDictionary[boardDirection];
    }

    public static Point GetLeftNormal(BoardDirectionEnum boardDirection)
    {
        // The left normal of (x, y) is (-y, x), so Down (0, 1) gives (-1, 0); each entry is the
        // negation of the matching right normal.
        return LeftNormalDictionary[boardDirection];
    }

    public static Point GetRightNormal(BoardDirectionEnum boardDirection)
    {
        // The right normal of (x, y) is (y, -x), so Right (1, 0) gives (0, -1).
        return RightNormalDictionary[boardDirection];
    }

    public static string GetLabel(BoardDirectionEnum boardDirection)
    {
        return LabelDictionary[boardDirection];
    }

    /// <summary>
    /// x is tested before y, so a diagonal such as (-1, -1) gives Left. A negative y means Up, as
    /// in the point tables.
    /// </summary>
    public static BoardDirectionEnum GetEnumByVector(Vector3 value)
    {
        // The magnitude includes z, so (0, 0, 1) passes this test and, with x and y both zero,
        // falls through to Down.
        if (value.magnitude <= 0.0f)
        {
            return BoardDirectionEnum.None;
        }
        // Right
        else if (value.x > 0.0f)
        {
            return BoardDirectionEnum.Right;
        }
        // Left
        else if (value.x < 0.0f)
        {
            return BoardDirectionEnum.Left;
        }
        // Up
        else if (value.y < 0.0f)
        {
            return BoardDirectionEnum.Up;
        }
        // Down
        else
        {
            return BoardDirectionEnum.Down;
        }
    }

    /// <summary>
    /// Tests run in the order Right, Up, Left, Down. So (-1, -1) gives Up here, while
    /// GetEnumByVector gives Left for the same values; (0, 0) gives None.
    /// </summary>
    public static BoardDirectionEnum GetEnumByPoint(Point value)
    {
        // Right
        if (value.X > 0)
        {
            return BoardDirectionEnum.Right;
        }

        // Up
        if (value.Y < 0)
        {
            return BoardDirectionEnum.Up;
        }

        // Left
        if (value.X < 0)
        {
            return BoardDirectionEnum.Left;
        }

        // Down
        if (value.Y > 0)
        {
            return BoardDirectionEnum.Down;
        }

        // None
        return BoardDirectionEnum.None;
    }
    #endregion

    #region Constants

    private static readonly Dictionary<BoardDirectionEnum, Point> DirectionVectorDictionary = new Dictionary<BoardDirectionEnum, Point>()
    {
        {BoardDirectionEnum.None, new Point(0, 0)},
        {BoardDirectionEnum.Down, new Point(0, 1)},
        {BoardDirectionEnum.Left, new Point(-1, 0)},
        {BoardDirectionEnum.Up, new Point(0, -1)},
        {BoardDirectionEnum.Right, new Point(1, 0)},
    };

    private static readonly Dictionary<BoardDirectionEnum, Point> ReverseDirectionVectorDictionary = new Dictionary<BoardDirectionEnum, Point>()
    {
        {BoardDirectionEnum.None, new Point(0, 0)},
        {BoardDirectionEnum.Down, new Point(0, -1)},
        {BoardDirectionEnum.Left, new Point(1, 0)},
        {BoardDirectionEnum.Up, new Point(0, 1)},
        {BoardDirectionEnum.Right, new Point(-1, 0)},
    };

    private static readonly Dictionary<BoardDirectionEnum, Point> RightNormalDictionary = new Dictionary<BoardDirectionEnum, Point>()
    {
        {BoardDirectionEnum.None, new Point(0, 0)},
        {BoardDirectionEnum.Down, new Point(1, 0)},
        {BoardDirectionEnum.Left, new Point(0, 1)},
        {BoardDirectionEnum.Up, new Point(-1, 0)},
        {BoardDirectionEnum.Right, new Point(0, -1)},
    };

    private static readonly Dictionary<BoardDirectionEnum, Point> LeftNormalDictionary = new Dictionary<BoardDirectionEnum, Point>()
    {
        {BoardDirectionEnum.None, new Point(0, 0)},
        {BoardDirectionEnum.Down, new Point(-1, 0)},
        {BoardDirectionEnum.Left, new Point(0, -1)},
        {BoardDirectionEnum.Up, new Point(1, 0)},
        {BoardDirectionEnum.Right, new Point(0, 1)},
    };

    /// <summary>
    /// Labels are the lowercase enum names.
    /// </summary>
    private static readonly Dictionary<BoardDirectionEnum, string> LabelDictionary = new Dictionary<BoardDirectionEnum, string>()
    {
        {BoardDirectionEnum.None, "none"},
        {BoardDirectionEnum.Down, "down"},
        {BoardDirectionEnum.Left, "left"},
        {BoardDirectionEnum.Up, "up"},
        {BoardDirectionEnum.Right, "right"},
    };

    #endregion
}
