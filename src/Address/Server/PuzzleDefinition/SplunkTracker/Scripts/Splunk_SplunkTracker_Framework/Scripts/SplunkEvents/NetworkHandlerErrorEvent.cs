using Newtonsoft.Json;

public class NetworkHandlerErrorEvent : BaseSplunkEvent
{
	[JsonProperty(SplunkParamConstants.PARAM_ERROR_MESSAGE)]
	public string ErrorMessage { get; set; }
}
