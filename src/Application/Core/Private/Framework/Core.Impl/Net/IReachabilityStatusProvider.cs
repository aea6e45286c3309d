namespace Core.Net
{
    /// <summary>
    /// Provides the reachability of the internet
    /// </summary>
    public interface IReachabilityStatusProvider
    {
        /// <summary>
        /// NotReachable is 0, so an unset status reads as offline.
        /// </summary>
        NetworkReachabilityStatus InternetReachability { get; }
    }
}
