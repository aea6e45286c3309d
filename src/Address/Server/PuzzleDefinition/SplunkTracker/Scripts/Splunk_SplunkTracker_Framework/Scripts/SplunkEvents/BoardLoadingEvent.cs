using Newtonsoft.Json;

public class BoardLoadingEvent : BaseSplunkEvent
{
	[JsonProperty(SplunkParamConstants.PARAM_DELTA_TIME)]
	public long DeltaTime { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_LEVEL_NAME)]
	public string LevelName { get; set; }
}
