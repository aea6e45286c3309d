/*
 * Tracking event id 30; const, so callers embed the value when compiled.
 */
namespace Elroria.Core.Tracking
{
    public static class ClientLoadConstants
    {
        public const int EVENT_ID = 30;
    }
}
