using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;

using com.elroria.ggLog;

using Core.Tracking;

using Newtonsoft.Json;

/// <summary>
/// Sends each Splunk technical event at once as JSON to the "splunk" path of the tracking endpoint
/// (GAME_TRACKING_URL); without an endpoint the event is only logged. Keeps named stopwatches.
/// </summary>
public class SplunkService : ISplunkService
{
	private static readonly HttpClient Client = new HttpClient();

	private readonly Dictionary<string, Stopwatch> _timers = new Dictionary<string, Stopwatch>();
	private readonly string _url = CoreTrackingModule.GetEndpointUrl("splunk");

	public void Track(BaseSplunkEvent logEvent)
	{
		string json = JsonConvert.SerializeObject(logEvent);
		if (_url == null)
		{
			GGLog.Log("Splunk event (no tracking endpoint): " + json, LogMessageType.TRACKING);
			return;
		}

		Client.PostAsync(_url, new StringContent(json, Encoding.UTF8, "application/json")).ContinueWith(request =>
		{
			if (request.IsFaulted || !request.Result.IsSuccessStatusCode)
			{
				GGLog.LogWarning("Sending the Splunk event " + logEvent.EventId + " failed", LogMessageType.TRACKING);
			}
		});
	}

	public void StartTrackingTimer(string name)
	{
		_timers[name] = Stopwatch.StartNew();
	}

	public long StopTrackingTimer(string name)
	{
		Stopwatch timer;
		if (!_timers.TryGetValue(name, out timer))
		{
			GGLog.LogWarning("No tracking timer named " + name, LogMessageType.TRACKING);
			return 0;
		}
		_timers.Remove(name);
		timer.Stop();
		return timer.ElapsedMilliseconds;
	}
}
