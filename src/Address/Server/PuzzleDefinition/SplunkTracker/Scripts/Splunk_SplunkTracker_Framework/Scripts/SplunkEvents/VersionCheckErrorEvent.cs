using Newtonsoft.Json;

public class VersionCheckErrorEvent : BaseSplunkEvent
{
	[JsonProperty(SplunkParamConstants.PARAM_ERROR_MESSAGE)]
	public string ErrorMessage { get; set; }
}
