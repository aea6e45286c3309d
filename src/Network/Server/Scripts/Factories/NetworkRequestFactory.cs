/// <summary>
/// Creates requesters by command id, typed as INetworkRequester.
/// </summary>
internal class NetworkRequestFactory : GenericFactory<int> {

    public NetworkRequestFactory() : base(typeof(INetworkRequester)) {

    }
}
