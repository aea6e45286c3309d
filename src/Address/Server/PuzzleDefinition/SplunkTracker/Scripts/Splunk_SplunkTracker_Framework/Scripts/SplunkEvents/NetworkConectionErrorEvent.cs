using Newtonsoft.Json;

public class NetworkConectionErrorEvent : BaseSplunkEvent
{
	[JsonProperty(SplunkParamConstants.PARAM_ERROR_MESSAGE)]
	public string ErrorMessage { get; set; }
}
