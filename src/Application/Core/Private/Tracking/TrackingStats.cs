namespace Core.Tracking
{
    /// <summary>
    /// Counters of the tracking service since it started.
    /// </summary>
    public class TrackingStats
    {
        public int TrackedEvents;
        public int SentEvents;
        public int SentRequests;
        public int FailedRequests;
    }
}
