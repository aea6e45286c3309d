/*
 * Enumerations for internet reachability, connection status and socket error kinds, each numbered
 * explicitly from zero.
 */
namespace Core.Net
{
    public enum NetworkReachabilityStatus
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    /// <summary>
    /// NONE is zero, so an unassigned NetworkStatus reads as NONE.
    /// </summary>
    public enum NetworkStatus
    {
        NONE = 0,
        CONNECTING = 1,
        CONNECTED = 2,
        DISCONNECTING = 3,
        DISCONNECTED = 4
    }

    public enum SocketConnectionErrors
    {
        INVALID_ENDPOINT = 0,
        SOCKET_ERROR = 1,
        TIME_OUT = 2,
        NO_INTERNET = 3
    }
}
