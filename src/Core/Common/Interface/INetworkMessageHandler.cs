/*
 * Handler for one command id that processes a message into a NetworkAttachable and exposes its
 * network handler.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface INetworkMessageHandler
	{
		int CommandId { get; }

		NetworkAttachable ProcessMessage();

		INetworkHandler NetworkHandler { get; }
	}
}
