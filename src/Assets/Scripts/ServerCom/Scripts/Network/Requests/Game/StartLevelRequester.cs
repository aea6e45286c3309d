/*
 * Builds a start-level request from the package's LevelOrder and hands it to CacheMessage instead
 * of sending it. A missing LevelOrder throws an ArgumentException.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Startlevel;
using System;
using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;

class StartLevelRequester : INetworkRequester
{
    public StartLevelRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        if (!package.ContainsKey(NetworkAttachments.LevelOrder))
        {
            throw new ArgumentException("No Offline commands in the package");
        }
         // The order is read as an int and cast to uint, so outside a checked context -1 would
         // become 4294967295.
         var request = new StartLevelRequest
         {
            LevelOrder = ((uint)package.TryGet<int>(NetworkAttachments.LevelOrder)),
            Header = handler.CreateRequestHeader()
         };

        handler.CacheMessage((Int32)PuzzlergameCommands.START_LEVEL, request);
    }
}
