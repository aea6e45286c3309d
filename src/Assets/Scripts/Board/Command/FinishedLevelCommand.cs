/*
 * When a finished level was won, grants one-time unlock rewards for each booster whose unlock
 * level that level has reached. The reward count is added to the player's booster data, and the
 * booster is flagged so the reward is never granted twice.
 */
using strange.extensions.command.impl;

public class FinishedLevelCommand: Command 
{
    public const int UNLOCK_CHARGEBOOSTER_LEVEL_ORDINAL = 13;
    public const int UNLOCK_CHARGEBOOSTER_ID = 400003;
	public const int REWARD_CHARGEBOOSTER_AMOUNT = 3;

    [Inject]
	public FinishedLevelVO FinishedLevelVo { get; set; }
	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	public override void Execute()
	{
		if (FinishedLevelVo.Won)
		{
			AwardBoosters(FinishedLevelVo.Id);
		}
	}
	
	private void AwardBoosters(int levelOrdinal)
	{
		AwardBooster(levelOrdinal, PuzzlerGameConstants.UNLOCK_HAMMER_LEVEL_ORDINAL, PuzzlerGameConstants.UNLOCK_HAMMER_ID, PuzzlerGameConstants.REWARD_HAMMER_AMOUNT);
		AwardBooster(levelOrdinal, PuzzlerGameConstants.UNLOCK_CROSS_LEVEL_ORDINAL, PuzzlerGameConstants.UNLOCK_CROSS_ID, PuzzlerGameConstants.REWARD_CROSS_AMOUNT);
		AwardBooster(levelOrdinal, UNLOCK_CHARGEBOOSTER_LEVEL_ORDINAL, UNLOCK_CHARGEBOOSTER_ID, REWARD_CHARGEBOOSTER_AMOUNT);
		AwardBooster(levelOrdinal, PuzzlerGameConstants.UNLOCK_COLOR_EATER_LEVEL_ORDINAL, PuzzlerGameConstants.UNLOCK_COLOR_EATER_ID, PuzzlerGameConstants.REWARD_COLOR_EATER_AMOUNT);
	}

	private void AwardBooster(int levelOrdinal, int unlockOrdinal, int boosterId, int rewardAmount)
	{
		// Reaching or passing the unlock level both count: with an unlock ordinal of 13, finishing
		// level 13 or 14 awards the booster, but level 12 does not.
		if (levelOrdinal >= unlockOrdinal)
		{
			BoosterData booster = PlayerDataModel.Boosters [boosterId];
			// A null entry is skipped, and the UnlockAmountAwarded flag keeps later wins from
			// adding the reward again.
			if (booster != null && booster.UnlockAmountAwarded == false)
			{
				booster.Count += rewardAmount;
				booster.UnlockAmountAwarded = true;
			}
		}
	}
}
