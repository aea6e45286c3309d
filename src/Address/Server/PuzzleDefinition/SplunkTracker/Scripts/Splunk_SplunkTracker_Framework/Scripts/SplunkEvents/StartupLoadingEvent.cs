using Newtonsoft.Json;

public class StartupLoadingEvent : BaseSplunkEvent
{
	[JsonProperty(SplunkParamConstants.PARAM_DELTA_TIME)]
	public long DeltaTime { get; set; }
}
