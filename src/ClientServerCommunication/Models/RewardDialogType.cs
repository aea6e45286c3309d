/// <summary>
/// Reward dialog kinds, with one member valued 0.
/// </summary>
public enum RewardDialogType
{
    FacebookIncetivize
}
