using System.Collections.Generic;
using System.Diagnostics;

using com.elroria.ggLog;

using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	/// <summary>
	/// Sends custom events to Unity Analytics: plain events, the duration of a load (start to end, in ms)
	/// and the time since the app started (in ms).
	/// </summary>
	public class AnalyticsService : IAnalyticsService
	{
		private readonly Dictionary<string, Stopwatch> _loadTimers = new Dictionary<string, Stopwatch>();

		public void TrackCustomEvent(CustomAnalyticsVO payload)
		{
			GGLog.Log("Analytics event: " + payload.EventName, LogMessageType.BI);
			UnityEngine.Analytics.Analytics.CustomEvent(payload.EventName, payload.Parameters);
		}

		public void TrackLoadStartEvent(string name)
		{
			_loadTimers[name] = Stopwatch.StartNew();
		}

		public void TrackLoadEndEvent(string name)
		{
			Stopwatch timer;
			if (!_loadTimers.TryGetValue(name, out timer))
			{
				GGLog.LogWarning("Analytics load end without a start: " + name, LogMessageType.BI);
				return;
			}
			_loadTimers.Remove(name);
			TrackCustomEvent(new CustomAnalyticsVO
			{
				EventName = name,
				Parameters = new Dictionary<string, object> { { "Load Time", timer.ElapsedMilliseconds } }
			});
		}

		public void TrackSinceAppStartEvent(string name)
		{
			TrackCustomEvent(new CustomAnalyticsVO
			{
				EventName = name,
				Parameters = new Dictionary<string, object> { { "Since App Start", (long)(Time.realtimeSinceStartup * 1000) } }
			});
		}
	}
}
