/*
 * Tracking event id 68; const, so its value is compiled into callers.
 */
namespace Elroria.Core.Tracking
{
    public static class PushNotificationSentConstants
    {
        public const int EVENT_ID = 68;
    }
}
