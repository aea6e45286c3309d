public enum EpisodeStatus
{
    Locked,
    Unlocked,
    Finished
}
