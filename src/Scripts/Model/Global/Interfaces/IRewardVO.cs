/// <summary>
/// Read-only reward made of an id, a reward type and an amount.
/// </summary>
public interface IRewardVO
{
    int RewardId { get; }
    RewardTypeEnum RewardType { get; }
    int Amount { get; }
}
