using Newtonsoft.Json;

public class MapLoadingEvent : BaseSplunkEvent
{
	[JsonProperty(SplunkParamConstants.PARAM_DELTA_TIME)]
	public long DeltaTime { get; set; }
}
