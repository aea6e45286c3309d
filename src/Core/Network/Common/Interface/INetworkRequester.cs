/*
 * Internal requester that issues a request through a given network handler, passing a package.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	internal interface INetworkRequester
	{
		void Request(INetworkHandler handler, NetworkAttachable package);
	}
}
