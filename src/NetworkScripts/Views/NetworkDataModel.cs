using com.elroria.ggLog;

/// <summary>
/// The game-server connection that ConnectToServerCommand starts: Init drops a connection still open
/// (a reconnect from the connection-lost dialog runs the command again), Start connects the network handler.
/// </summary>
internal class NetworkDataModel : INetworkDataModel
{
    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    public void Init()
    {
        if (NetworkHandler.IsConnected)
        {
            GGLog.Log("Closing the open connection before connecting again", LogMessageType.NETWORK);
            NetworkHandler.Disconnect();
        }
    }

    public void Start()
    {
        GGLog.Log("Connecting to the game server", LogMessageType.NETWORK);
        NetworkHandler.Connect();
    }
}
