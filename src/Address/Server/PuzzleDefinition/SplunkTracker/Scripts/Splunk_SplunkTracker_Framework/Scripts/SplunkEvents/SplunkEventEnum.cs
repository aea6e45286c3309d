/// <summary>
/// Defines id of different Splunk events getting logged
/// </summary>
public enum SplunkEventEnum
{
    /// <summary>
    /// Ids are explicit and not in numeric order; for example, ThreadUncaughtExceptionEvent is
    /// 17000. Scan the whole list before choosing a new id, so no two events share one.
    /// </summary>
    UncaughtExceptionEvent = 55,
    ThreadUncaughtExceptionEvent = 17000,
    StartupLoadingEvent = 66,
    AssetBundleLoadingEvent = 77,
    /// <summary>
    ///  Events happened inside the network adapter
    /// </summary>
    NetworkConectionErrorEvent = 3000,
    GamePlayEvent = 4000,
    VersionCheckErrorEvent = 5000,
    FacebookRequestSplunkEvent = 6000,
    FacebookLoginSplunkEvent = 6500,
    AccountSplunkEvent = 7000,
    InvalidSessionIdEvent = 8000,
    TimeChallengeOfferEvent = 9000,
    BugInvestigationEvent = 10000,
    PerformanceSplunkEvent = 11000,
    TrackSceneLoadingEvent = 13000,
    NetworkMessageRoundtripSplunkEvent = 14000,
    QuestSystemSplunkEvent = 15000,
    XPromoSplunkEvent = 16000
}
