/*
 * Tracking event id 8; const, so changing it requires rebuilding callers.
 */
using Core.Tracking;

namespace Elroria.Core.Tracking {
	public static class ImpressionConstants {
		public const int EVENT_ID = 8;
	}

}
