/*
 * Send outcome codes; OK is zero, so an unset SendStatus reads OK.
 */
namespace Core.HTTP
{
    public enum SendStatus
    {
        OK = 0,
        NET_ERROR = 1,
        IO_ERROR = 2
    }
}
