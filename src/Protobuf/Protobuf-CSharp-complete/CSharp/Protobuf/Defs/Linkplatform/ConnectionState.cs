/*
 * Link states; REGULAR is zero, so unset values read as REGULAR.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Linkplatform
{
    public enum ConnectionState
    {
        REGULAR = 0,
        REGISTERED = 1,
        RECONNECTED = 2
    }
}
