/// <summary>
/// Parameterless, void callback signature for a client-server connection event.
/// </summary>
public delegate void OnClientServerConnectedEventHandler();
