/// <summary>
/// Balancing data for one level: its ordinal as Id, goal, and three score thresholds.
/// </summary>
public class BalancingLevelNodeVo
{
    public int Id;
    public LevelGoalEnum Goal;
    public int Tracking;
    public int Version;
    public string Name;
    public int[] StarThresholds;
}
