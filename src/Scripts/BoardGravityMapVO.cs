/// <summary>
/// List of routes that a specific piece should take in order to reach its final position of its respective gravity pull.
/// </summary>
public class BoardGravityMapVO
{
    public BoardDictionary<PointList> gravityPullDictionary;
    public BoardDictionary<PointList> gravityPullSlidingDictionary;
    public BoardDictionary<PointList> gravityDirectionDictionary;

    /// <summary>
    /// Only gravityDirectionDictionary is created here; the other two stay null until assigned.
    /// </summary>
    public BoardGravityMapVO()
    {
        gravityDirectionDictionary = new BoardDictionary<PointList>();
    }
}
