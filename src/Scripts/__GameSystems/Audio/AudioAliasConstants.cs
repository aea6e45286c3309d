/// <summary>
/// Names of game sounds that <see cref="AudioClipNamingHelper"/> maps to clip ids.
/// </summary>
public class AudioAliasConstants
{
    public const string SHUFFLE = "shuffle";
    public const string EARNED_STAR = "earnedStar";
    public const string MATCH_PREFIX = "match_";
    public const string LOCKER_BLOCKER = "lockerBlocker";
    public const string TILE_LAYER = "tileLayer";
    public const string REPLICATING_BLOCKER_REPLICATION = "replicatingBlockerReplication";
    public const string JAM = "jam";
    public const string GUIDE_TO_MOVE = "guideToMove";
    public const string GUIDE_TO_TUNNEL = "guideToTunnel";
    public const string GUIDE_TO_HOME = "guideToHome";
    public const string BRING_TO_MOVE = "bringToMove";
}
