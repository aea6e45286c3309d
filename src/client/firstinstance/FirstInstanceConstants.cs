/*
 * Tracking event id 4; const, so callers embed the value at compile time.
 */
using Core.Tracking;

namespace Elroria.Core.Tracking {
	public static class FirstInstanceConstants {
		public const int EVENT_ID = 4;
	}

}
