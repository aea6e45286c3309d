// ReSharper disable once CheckNamespace

public class PuzzlerGameConstants
{
   public static int getLifeRegenerationSeconds(bool isLive)
    {
        // Live regenerates after 1800 seconds (30 minutes); otherwise after 300 seconds (5
        // minutes).
        return isLive ? 1800 : 300;
    }
        
    public static readonly int MAX_LIVES = 5;

    public static readonly int BUY_LIVES_COST = 9;

    public static readonly int BUY_SPIN_COST = 15;

    public static readonly int INITIAL_HC = 30;

    public static readonly int MOBILE_CONNECT_BONUS_HC = 10;

    /// <summary>
    /// The hammer, cross and color-eater unlocks each pair a level ordinal with an ID and a reward
    /// amount of 3.
    /// </summary>
    public static readonly int UNLOCK_HAMMER_LEVEL_ORDINAL = 9;

    public static readonly int UNLOCK_HAMMER_ID = 400000;

    public static readonly int REWARD_HAMMER_AMOUNT = 3;

    public static readonly int UNLOCK_CROSS_LEVEL_ORDINAL = 11;

    public static readonly int UNLOCK_CROSS_ID = 400001;

    public static readonly int REWARD_CROSS_AMOUNT = 3;

    public static readonly int UNLOCK_COLOR_EATER_LEVEL_ORDINAL = 13;

    public static readonly int UNLOCK_COLOR_EATER_ID = 400003;

    public static readonly int REWARD_COLOR_EATER_AMOUNT = 3;

    /// <summary>
    /// Port 443 is the well-known port for TLS/HTTPS.
    /// </summary>
    public static readonly int SERVER_PORT = 443;

    /// <summary>
    /// The four host names below pick the test, live, live-staging and approval servers; none
    /// carries a scheme or port.
    /// </summary>
    public static readonly string TEST_SERVER_LOADBALANCER ="puzzler2-test-elb.example";

    public static readonly string LIVE_SERVER_LOADBALANCER ="puzzler2-elb.example";

    public static readonly string LIVE_STAGING_SERVER_LOADBALANCER = "puzzler2-staging-elb.example";

    public static readonly string APPROVAL_SERVER = "puzzler2-approval.example";
}
