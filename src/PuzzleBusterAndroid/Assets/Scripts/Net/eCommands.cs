using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;

// The commands FactoryNetworkMessage gives their own retry policy, under this game's command ids.
public enum eCommands
{
    BATTLE_MOVE = 0, // no such command in this game; 0 is no command id
    PING = (int)CoreCommands.PING,
    SYNC = (int)GameCommands.SYNC_GAME_DATA,
}
