#pragma warning disable 1591, 0612, 0618, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands {
  #region Enums
  public enum PowerupsCommands {
    BUY_BUNDLE = (int)global::Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.BUY_BUNDLE,
    BUY_LIVES = (int)global::Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.BUY_LIVES,
    BUY_BOOSTER = (int)global::Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.BUY_BOOSTER,
    USE_BOOSTER = (int)global::Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.USE_BOOSTER,
  }
  #endregion
}

#pragma warning restore 1591, 0612, 0618, 3021
