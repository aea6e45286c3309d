/*
 * Tracking event id 2, inlined into callers because it is const.
 */
namespace Elroria.Core.Tracking
{
    public static class ConnectionConstants
    {
        public const int EVENT_ID = 2;
    }
}
