/*
 * Tracking event id 70; const, so its value is compiled into callers.
 */
namespace Elroria.Core.Tracking
{
    public static class MobileDeviceInformationConstants
    {
        public const int EVENT_ID = 70;
    }
}
