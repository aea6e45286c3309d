/*
 * Connection kinds start at 1, so default(ConnectionType) is 0, which has no name.
 */
namespace Elroria.Core.Tracking
{
    public enum ConnectionType
    {
        LAN = 1,
        WIFI = 2,
        MOBILE3G = 3
    }

}
