/*
 * Tracking event id 98; const, so its value is compiled into callers.
 */
using Core.Tracking;

namespace Elroria.Core.Tracking {
	/// <summary>
	/// Holds the id as const.
	/// </summary>
	public static class FacebookConnectionConstants {
		public const int EVENT_ID = 98;
	}
}
