/*
 * Has no zero member, so default(ExternalPlatform) matches neither FACEBOOK nor NONE.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Common
{
    public enum ExternalPlatform
    {
        FACEBOOK = 1,
        NONE = 100
    }
}
