/// <summary>
/// Each value is a separate bit, so Local | Stage gives 5.
/// </summary>
public enum SplunkEnvironmentFilter
{
	Local = 1,
	QATest = 2,
	Stage = 4,
	Production = 16
}
