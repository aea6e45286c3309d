/// <summary>
/// The progress state of a level: completed, current or locked.
/// </summary>
public enum LevelStatusEnum
{
    COMPLETED,
    CURRENT,
    LOCKED
}
