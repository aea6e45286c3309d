/*
 * Tracking event id 97; const, so callers embed it at compile time.
 */
using Core.Tracking;

namespace Elroria.Core.Tracking {
	public static class InvitationConstants {
		public const int EVENT_ID = 97;
	}
}
