/*
 * Tracking event id 67; as a const it is copied into callers.
 */
using Core.Tracking;

namespace Elroria.Core.Tracking
{
    public static class GamePaymentshopClickConstants
    {
        public const int EVENT_ID = 67;
    }
}
