/// <summary>
/// Null handler that reports command id 0, produces no payload and exposes one NullNetworkHandler
/// created with the instance.
/// </summary>
internal class NullNetworkMessageHandler : INetworkMessageHandler
{
	private INetworkHandler _networkHandler = new NullNetworkHandler();

	public int CommandId 
	{ 
		get
		{
			return 0;
		}
	}

	public NetworkAttachable ProcessMessage()
	{
		return null;
	}

	public INetworkHandler NetworkHandler 
	{
		get
		{
			return _networkHandler;
		}
	}
}
