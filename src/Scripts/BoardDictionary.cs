using System.Collections.Generic;

/// <summary>
/// Generic dictionary, it is supposed to have Point as key, and should be able to resolve it to integers.
/// </summary>
/// <typeparam name="T"></typeparam>
public class BoardDictionary<T> : Dictionary<int, T>
{
	public BoardDictionary()
	{
	}
	/// <summary>
	/// A missing key reads as default(T) instead of throwing, and writing adds or replaces. The
	/// Point form and the (x, y) form resolve to the same numeric key.
	/// </summary>
	public T this[Point pos] {
		get {
			T value;
			TryGetValue( BoardHelper.GetNumericKeyFromPosition( pos.X, pos.Y ), out value );

			return value; 
		}
		set {
			this[ BoardHelper.GetNumericKeyFromPosition( pos.X, pos.Y ) ] = value;
		}
	}
	
	public T this[int x, int y] { 
		get{
			T value;
			TryGetValue( BoardHelper.GetNumericKeyFromPosition( x, y ), out value );

			return value;
		} 
		set{
			this[ BoardHelper.GetNumericKeyFromPosition( x, y ) ] = value;
		} 
	}

	public bool Remove( Point pos )
	{
		var numericKey= BoardHelper.GetNumericKeyFromPosition( pos );
		return this.Remove( numericKey );
	}

	public bool Remove( int x, int y )
	{
		var numericKey= BoardHelper.GetNumericKeyFromPosition( x, y );
		return this.Remove( numericKey );
	}
}
