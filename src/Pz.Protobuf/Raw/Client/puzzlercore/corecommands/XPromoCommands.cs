#pragma warning disable 1591, 0612, 0618, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands {
  #region Enums
  public enum XPromoCommands {
    XPROMO_INFO = (int)CoreCommands.XPROMO_INFO,
  }
  #endregion
}

#pragma warning restore 1591, 0612, 0618, 3021
