/*
 * Tracking event id 69; const, so callers embed it at compile time.
 */
namespace Elroria.Core.Tracking
{
    public static class PushNotificationOpenAfterConstants
    {
        public const int EVENT_ID = 69;
    }
}
