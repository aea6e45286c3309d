#pragma warning disable 1591, 0612, 0618, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter {
  #region Enums
  public enum PuzzlerMessageType {
    SEND_LIFE = 0,
    SEND_LIFE_DIRECTLY = 1,
    ASK_FOR_LIFE = 2,
    SEND_FRIEND_GATE_SLOT = 3,
    ASK_FOR_FRIEND_GATE = 4,
    LIFE_AS_REWARD = 5,
    THANK_YOU = 6,
  }
  #endregion
}

#pragma warning restore 1591, 0612, 0618, 3021
