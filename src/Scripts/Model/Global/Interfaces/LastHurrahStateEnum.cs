public enum LastHurrahStateEnum
{
    None,
    Active,
    Waiting,
    Complete
}
