#pragma warning disable 1591, 0612, 0618, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands {
  #region Enums
  public enum PuzzlergameCommands {
    START_LEVEL = (int)global::Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.START_LEVEL,
    FINISH_LEVEL = (int)global::Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.FINISH_LEVEL,
    SYNC_GAME_DATA = (int)global::Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.SYNC_GAME_DATA,
  }
  #endregion
}

#pragma warning restore 1591, 0612, 0618, 3021
