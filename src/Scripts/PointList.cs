using System.Collections.Generic;

/// <summary>
/// Contains a List of Points, used to define the 'trajectory' of pieces during the gravity flow equation.
/// </summary>
public class PointList : List<Point>
{
	/// <summary>
	/// Position is separate from the listed points and defaults to Point.Zero.
	/// </summary>
	public Point Position;
	
	/// <summary>
	/// Use this to "inject" a position, but also a route of positions.
	/// </summary>
	public PointList () 
	{
		Position = Point.Zero;
	}
	public PointList ( Point position ) 
	{
		Position = position;
	}

	/// <summary>
	/// x and y read and write Position, not the listed points.
	/// </summary>
	public int x {
		get { return Position.X; }
		set { Position.X = value; }
	}

	public int y {
		get { return Position.Y; }
		set { Position.Y = value; }
	}
}
