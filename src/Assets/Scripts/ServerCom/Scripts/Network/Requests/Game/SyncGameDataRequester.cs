/*
 * Sends a SYNC_GAME_DATA game command whose request carries only a fresh header. The package is
 * not read, and the request is kept in _request until the next call replaces it.
 */
using System;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

public class SyncGameDataRequester : INetworkRequester
{
    private SyncGameDataRequest _request;
    public SyncGameDataRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        _request = new SyncGameDataRequest
        {
            Header = handler.CreateRequestHeader(),
        };

        handler.SendMessage((Int32)PuzzlergameCommands.SYNC_GAME_DATA, _request);
    }

}
