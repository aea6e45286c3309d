/// <summary>
/// None is -1, so Collect is 0, Smash is 1, Splash is 2 and Swirl is 3.
/// </summary>
public enum LevelGoalEnum
{
    None = -1,
    Collect,
    Smash,
    Splash,
    Swirl
}
