/*
 * Turns a finished level's order, score, stars and win flag from the package into a finish-level
 * request, which it passes to the handler's CacheMessage instead of SendMessage. All four entries
 * are required. They are checked in order, and the first one missing raises an ArgumentException,
 * so nothing is cached for an incomplete package.
 */
using System;
using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel;

class FinishLevelRequester : INetworkRequester
{
    public FinishLevelRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        if (!package.ContainsKey(NetworkAttachments.LevelOrder))
        {
            throw new ArgumentException("No level number in the package");
        }
        if (!package.ContainsKey(NetworkAttachments.LevelScore))
        {
            throw new ArgumentException("No level score in the package");
        }
        if (!package.ContainsKey(NetworkAttachments.LevelStars))
        {
            throw new ArgumentException("No level stars in the package");
        }
        if (!package.ContainsKey(NetworkAttachments.LevelResult))
        {
            throw new ArgumentException("No level result in the package");
        }

        var levelOrder = package.TryGet<int>(NetworkAttachments.LevelOrder);
        // Outside a checked context a negative score wraps around, so -1 becomes 4294967295.
        var levelScore = (uint)package.TryGet<int>(NetworkAttachments.LevelScore);// int to unit...
        var levelStars = package.TryGet<int>(NetworkAttachments.LevelStars);
        var levelResult = package.TryGet<bool>(NetworkAttachments.LevelResult);
        var levelState = new LevelState
        {
            Ordinal = levelOrder,
            Score = levelScore,
            Stars = levelStars
        };
        // A true result maps to WON and false maps to LOST. No other finish state is produced
        // here.
        var roundEndStatus = (FinishLevelRequest.LevelFinishState)(levelResult
            ? FinishLevelRequest.LevelFinishState.WON
            : FinishLevelRequest.LevelFinishState.LOST);
        // The header is made fresh on each call, and CreatureId is always sent as 0.
        var request = new FinishLevelRequest
        {
            Header = handler.CreateRequestHeader(),
            LevelData = levelState,
            FinishState = roundEndStatus,
            CreatureId = 0
        };

        handler.CacheMessage((Int32)PuzzlergameCommands.FINISH_LEVEL, request);
    }
}
