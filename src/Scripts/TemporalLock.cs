/// <summary>
/// Pairs a board cell position with the time left on its lock.
/// </summary>
public class TemporalLock
{
	public Point Position;
	public float TimeRemaining;
}
