#pragma warning disable 1591, 0612, 0618, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands {
  #region Enums
  // Command ids of the game server commands (the LEBA frame's command id);
  // they follow the core commands (Puzzlercore.Corecommands.CoreCommands, below 100).
  public enum GameCommands {
    START_LEVEL = 100,
    FINISH_LEVEL = 101,
    SYNC_GAME_DATA = 102,
    BUY_BUNDLE = 103,
    BUY_LIVES = 104,
    BUY_BOOSTER = 105,
    USE_BOOSTER = 106,
  }
  #endregion
}

#pragma warning restore 1591, 0612, 0618, 3021
