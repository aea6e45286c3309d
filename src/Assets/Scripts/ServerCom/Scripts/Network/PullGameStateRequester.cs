/*
 * Sends a PULL_GAME_STATE core command whose request holds only a fresh header from the handler.
 * The package argument is ignored.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Pullgamestate;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

class PullGameStateRequester : INetworkRequester
{
    public PullGameStateRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        PullGameStateRequest request = new PullGameStateRequest();
        request.Header = handler.CreateRequestHeader();

        handler.SendMessage(CoreCommands.PULL_GAME_STATE, request);
    }
}
