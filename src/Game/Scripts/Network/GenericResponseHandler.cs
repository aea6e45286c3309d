
/// <summary>
/// A minimal INetworkMessageHandler that keeps the network handler and command id and ignores the
/// payload. ProcessMessage does nothing and returns null, so responses handled here produce no
/// attachment.
/// </summary>
internal class GenericResponseHandler : INetworkMessageHandler
{
    private INetworkHandler _networkHandler;
    private int _commandId;

    public GenericResponseHandler(INetworkHandler networkHandler, int id, byte[] payload)
    {
        _networkHandler = networkHandler;
        _commandId = id;
    }

    public int CommandId
    {
        get
        {
            return _commandId;
        }
    }

    public INetworkHandler NetworkHandler
    {
        get
        {
            return _networkHandler;
        }
    }

    public NetworkAttachable ProcessMessage()
    {
        return null;
    }
}
