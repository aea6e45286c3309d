#pragma warning disable 1591, 0612, 0618, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands {
  #region Enums
  public enum OfferCommands {
    GET_RUNNING_OFFERS = (int)CoreCommands.GET_RUNNING_OFFERS,
  }
  #endregion
}

#pragma warning restore 1591, 0612, 0618, 3021
