/*
 * Protobuf client environments; FACEBOOK_STANDALONE is zero, the default value.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Common
{
    public enum ClientEnvironment
    {
        FACEBOOK_STANDALONE = 0,
        ANDROID = 1,
        IOS = 2,
        WEB = 3
    }
}
