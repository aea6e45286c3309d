/*
 * Analytics sink for custom payload events and for named load-start, load-end and since-app-start
 * events.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IAnalyticsService
	{
		void TrackCustomEvent(CustomAnalyticsVO payload);

		void TrackLoadStartEvent(string name);

		void TrackLoadEndEvent(string name);

		void TrackSinceAppStartEvent(string name);
	}
}
