/*
 * Tracking event id 79; const, so callers embed it at compile time.
 */
using Core.Tracking;

namespace Elroria.Core.Tracking
{
    public static class CheckOutConstants
    {
        public const int EVENT_ID = 79;
    }
}
