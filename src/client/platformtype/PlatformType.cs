/*
 * Platforms numbered 0 to 6; UNKNOWN is zero and so the default value.
 */
namespace Elroria.Core.Tracking
{
    public enum PlatformType
    {
        UNKNOWN = 0,
        WEB = 1,
        IOS = 2,
        ANDROID = 3,
        FACEBOOK = 4,
        STEAM = 5,
        SELF_PUBLISHED = 6
    }
}
