namespace Com.Cytavik.Puzzler.Runtime
{
	public enum FacebookConnectionState
	{
		Connect,
		Loading,
		Success,
		Failure
	}
}
