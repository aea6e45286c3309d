/*
 * Device kinds numbered 0 to 9; UNKNOWN is zero, so unset values read as UNKNOWN.
 */
namespace Elroria.Core.Tracking
{
    public enum DeviceType
    {
        UNKNOWN = 0,
        DESKTOP = 1,
        IPAD = 2,
        IPOD = 3,
        IPHONE = 4,
        ANDROID_PHONE = 5,
        WINDOWS_PHONE = 6,
        ANDROID_TABLET = 7,
        WINDOWS_TABLET = 8,
        AMAZON_DEVICE = 9
    }
}
