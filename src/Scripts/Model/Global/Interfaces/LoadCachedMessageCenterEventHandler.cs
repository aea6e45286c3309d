/// <summary>
/// Parameterless void callback type for loading the cached message center.
/// </summary>
public delegate void LoadCachedMessageCenterEventHandler();
