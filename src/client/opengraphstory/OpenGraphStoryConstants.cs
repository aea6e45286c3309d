/*
 * Tracking event id 126; const, so callers embed it at compile time.
 */
using Core.Tracking;

namespace Elroria.Core.Tracking
{
    public static class OpenGraphStoryConstants
    {
        public const int EVENT_ID = 126;
    }
}
