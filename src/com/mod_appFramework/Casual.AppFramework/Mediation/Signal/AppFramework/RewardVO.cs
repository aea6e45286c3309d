/*
 * Plain settable reward type, id and amount implementing IRewardVO.
 */
using UnityEngine;

public class RewardVO : IRewardVO
{
    public RewardTypeEnum RewardType { get; set; }
    public int RewardId { get; set; }
    public int Amount { get; set; }
}
