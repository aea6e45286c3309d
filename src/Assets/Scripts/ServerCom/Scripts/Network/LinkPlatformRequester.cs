/*
 * Builds the link-platform request from four things: the handler's session connection state, a
 * fixed "de-DE" locale string and credentials made by the handler. It then sends it as the
 * LINK_PLATFORM core command. The package argument is never read.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Linkplatform;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

class LinkPlatformRequester : INetworkRequester
{
    public LinkPlatformRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        LinkPlatformRequest request = new LinkPlatformRequest();
        request.Header = handler.CreateRequestHeader();
        request.ConnectionState = handler.Session.ConnectionState;
        request.Locale = "de-DE";
        request.Credentials = handler.CreateCredentials();

        handler.SendMessage(CoreCommands.LINK_PLATFORM, request);
    }
}
