/*
 * Reports the internet as never reachable, whatever the actual network state.
 */
namespace Core.Net
{
    public class DefaultReachabilityStatusProvider : IReachabilityStatusProvider
    {
        public NetworkReachabilityStatus InternetReachability => NetworkReachabilityStatus.NotReachable;
    }
}
