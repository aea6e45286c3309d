/// <summary>
/// Declares callback signatures for a network event, per-message handling and post-processing of
/// attached data.
/// </summary>
public delegate void NetworkEventHandler();

public delegate void NetworkMessageEventHandler(int type, INetworkMessageHandler handler);

public delegate void NetworkMessagePostprocessHandler(NetworkAttachable processedData);
