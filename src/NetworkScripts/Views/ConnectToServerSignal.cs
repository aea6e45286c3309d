using strange.extensions.signal.impl;

/// <summary>
/// Asks for a new connection to the game server (host, port), e.g. from the connection-lost dialog.
/// </summary>
public class ConnectToServerSignal : Signal<string, int>
{
}
