/// <summary>
/// String keys for tracking parameters, in three groups: common and event-specific fields, Facebook
/// request fields, and performance fields. The first group largely mirrors, by name, the fields
/// that BaseSplunkTrackingCommand.Populate sets. It also holds keys such as stackTrace,
/// errorMessage, deltaTime and levelName, which match fields the individual tracking commands fill.
/// PARAM_ERROR_MESSAGE and PARAM_FB_ERROR_MSG hold the same value, errorMessage, so both refer to
/// one key.
/// </summary>
internal class SplunkParamConstants
{
	public const string PARAM_EVENT_ID = "eventId";
	public const string PARAM_EVENT_TYPE = "eventType";
	public const string PARAM_ENVIRONMENT = "environment";
	public const string PARAM_BUILD_NUMBER = "buildNumber";
	public const string PARAM_SESSION_ID = "sessionId";
	public const string PARAM_GAME_ID = "gameId";
	public const string PARAM_SOURCE_STORE = "sourceStore";
	public const string PARAM_PLAYER_ID = "playerId";
	public const string PARAM_EXTERNAL_USER_ID = "externalUserId";
	public const string PARAM_UTC_TIME_STAMP = "utcTimeStamp";
	public const string PARAM_DEVICE_MODEL = "deviceModel";
	public const string PARAM_HEAP_SIZE = "heapSize";
	public const string PARAM_DEVICE_TYPE = "deviceType";
	public const string PARAM_OPERATING_SYSTEM = "operatingSystem";
	public const string PARAM_CONNECTION_TYPE = "connectionType";
	public const string PARAM_IS_ONLINE = "isOnline";
	public const string PARAM_LANGUAGE = "language";
	public const string PARAM_ACTIVE_SPLITRUNS = "splitruns";
	public const string PARAM_STACK_TRACE = "stackTrace";
	public const string PARAM_EXCEPTION_NAME = "exceptionName";
	public const string PARAM_ERROR_MESSAGE = "errorMessage";
	public const string PARAM_DELTA_TIME = "deltaTime";
	public const string PARAM_LEVEL_NAME = "levelName";
	public const string PARAM_BUNDLE_STATE = "bundleState";

	public const string PARAM_FB_REQUEST_TYPE = "requestType";
	public const string PARAM_FB_REQUEST_TIME = "requestTime";
	public const string PARAM_FB_SUCCESSFUL = "successful";
	public const string PARAM_FB_ERROR_MSG = "errorMessage";
	public const string PARAM_FB_CANCELLED = "cancelled";

	public const string ParamPerformanceFps = "fps";
	public const string ParamPerformanceType = "performanceType";
	public const string ParamPerformanceStateName = "stateName";
	public const string ParamPerformanceAdditionInfo = "additionalInfo";
	public const string ParamPerformanceUserLifeSeconds = "userLifeSeconds";

}
