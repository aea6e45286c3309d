using UnityEngine;

/// <summary>
/// A cell position on the board: X is the column, Y the row.
/// </summary>
public struct Point
{
	public static readonly Point Zero = new Point(0, 0);
	public static readonly Point Left = new Point(-1, 0);
	public static readonly Point Right = new Point(1, 0);
	public static readonly Point Top = new Point(0, 1);
	public static readonly Point Bottom = new Point(0, -1);

	public int X;
	public int Y;

	public Point(int x, int y)
	{
		X = x;
		Y = y;
	}

	public static Point operator +(Point a, Point b)
	{
		return new Point(a.X + b.X, a.Y + b.Y);
	}

	public static Point operator -(Point a, Point b)
	{
		return new Point(a.X - b.X, a.Y - b.Y);
	}

	public static Point operator *(Point a, int factor)
	{
		return new Point(a.X * factor, a.Y * factor);
	}

	public static Vector2 operator +(Point a, Vector2 b)
	{
		return new Vector2(a.X + b.x, a.Y + b.y);
	}

	public static bool operator ==(Point a, Point b)
	{
		return a.X == b.X && a.Y == b.Y;
	}

	public static bool operator !=(Point a, Point b)
	{
		return !(a == b);
	}

	public static implicit operator Vector2(Point point)
	{
		return new Vector2(point.X, point.Y);
	}

	public static implicit operator Point(Vector2 vector)
	{
		return new Point((int)vector.x, (int)vector.y);
	}

	public override bool Equals(object obj)
	{
		return obj is Point && this == (Point)obj;
	}

	public override int GetHashCode()
	{
		return X * 397 ^ Y;
	}
}
