/*
 * Enumerations for the Facebook plugin's platform, HTTP verb, Open Graph action and share dialog
 * mode, all numbered explicitly from zero.
 */
namespace Facebook.Unity
{
    public enum FacebookUnityPlatform
    {
        Unknown = 0,
        Android = 1,
        IOS = 2,
        WebGL = 3,
        WebPlayer = 4
    }

    public enum HttpMethod
    {
        GET = 0,
        POST = 1,
        DELETE = 2
    }

    public enum OGActionType
    {
        SEND = 0,
        ASKFOR = 1,
        TURN = 2
    }

    public enum ShareDialogMode
    {
        AUTOMATIC = 0,
        NATIVE = 1,
        WEB = 2,
        FEED = 3
    }
}
