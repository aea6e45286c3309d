/*
 * Condition kinds; TutorialSystem.ConditionFulfilled evaluates only StartedLastUnlockedLevel.
 */
namespace Match3.Candy.Features.Tutorial.Data
{
    public enum TutorialCondition
    {
        Unknown,
        AfterTutorialTime,
        StartedLastUnlockedLevel,
        UnoccupiedTiles,
    }
}
