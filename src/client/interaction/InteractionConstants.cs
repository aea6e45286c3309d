/*
 * Tracking event id 100; const, so callers embed it when compiled.
 */
namespace Elroria.Core.Tracking {
    public static class InteractionConstants {
		public const int EVENT_ID = 100;
	}
}
