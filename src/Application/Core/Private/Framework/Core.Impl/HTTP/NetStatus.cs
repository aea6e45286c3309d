/*
 * HTTP outcome codes; OK is zero, so default(NetStatus) reads as OK.
 */
namespace Core.HTTP
{
    public enum NetStatus
    {
        OK = 0,
        ERROR = 1,
        ENC_ERROR = 2
    }
}
