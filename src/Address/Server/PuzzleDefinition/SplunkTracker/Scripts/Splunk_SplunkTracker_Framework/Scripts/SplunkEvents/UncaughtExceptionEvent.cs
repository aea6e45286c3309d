using Newtonsoft.Json;

public class UncaughtExceptionEvent : BaseSplunkEvent
{
	[JsonProperty(SplunkParamConstants.PARAM_STACK_TRACE)]
	public string StackTrace { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_EXCEPTION_NAME)]
	public string ExceptionName { get; set; }
}
