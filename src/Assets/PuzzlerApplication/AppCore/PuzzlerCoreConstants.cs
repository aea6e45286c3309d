// ReSharper disable once CheckNamespace
public class PuzzlerCoreConstants
{
    public static readonly int FRIEND_GATE_SLOTS = 3;

    public static readonly int HC_COST_PER_SLOT = 3;

    public static int getSendMessageCooldownSeconds(bool isLive)
    {
        // Live returns 72000 seconds (20 hours); any other mode returns 120 seconds.
        return isLive ? 72000 : 120;
    }

    public static int getAutomaticFriendGateUnlockSeconds(bool isLive)
    {
        // Live waits 86400 seconds (24 hours); otherwise 3600 seconds (one hour).
        return isLive ? 86400 : 3600;
    }
}
