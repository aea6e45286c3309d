/// <summary>
/// NotPlaying has the same value as None, so the two compare equal.
/// </summary>
public enum LastHurrahStateEnum
{
    None,
    Active,
    Waiting,
    Complete,
    NotPlaying = None
}
