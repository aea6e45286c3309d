using Newtonsoft.Json;

/// <summary>
/// The fields every Splunk technical event carries; the Splunk service sends it as JSON with the parameter names of <see cref="SplunkParamConstants"/>.
/// </summary>
public class BaseSplunkEvent
{
	[JsonProperty(SplunkParamConstants.PARAM_GAME_ID)]
	public int GameId { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_SOURCE_STORE)]
	public string SourceStore { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_EVENT_ID)]
	public int EventId { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_EVENT_TYPE)]
	public int EventType { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_SESSION_ID)]
	public long SessionId { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_PLAYER_ID)]
	public string PlayerId { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_EXTERNAL_USER_ID)]
	public string ExternalPlayerId { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_UTC_TIME_STAMP)]
	public int TimeStamp { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_ENVIRONMENT)]
	public string Environment { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_BUILD_NUMBER)]
	public string BuildNumber { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_DEVICE_MODEL)]
	public string DeviceModel { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_HEAP_SIZE)]
	public int HeapSize { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_DEVICE_TYPE)]
	public Elroria.Core.Tracking.DeviceType DeviceType { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_OPERATING_SYSTEM)]
	public string OperatingSystem { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_CONNECTION_TYPE)]
	public Elroria.Core.Tracking.ConnectionType ConnectionType { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_IS_ONLINE)]
	public bool IsOnline { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_LANGUAGE)]
	public string Language { get; set; }

	[JsonProperty(SplunkParamConstants.PARAM_ACTIVE_SPLITRUNS)]
	public string ActiveSplitruns { get; set; }
}
