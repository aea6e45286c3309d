/// <summary>
/// Creates response handlers by command id, typed as INetworkMessageHandler.
/// </summary>
internal class NetworkHandlerFactory : GenericFactory<int> {

    public NetworkHandlerFactory() : base(typeof(INetworkMessageHandler)) {

    }
}
