#pragma warning disable 1591, 0612, 0618, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands {
  #region Enums
  // Command ids of the core server commands (the LEBA frame's command id).
  // 9 is AcceptPlatformMessageRequester.CommandId; game commands start at 100.
  // The second name of a pair is the one its requester or handler uses.
  public enum CoreCommands {
    VERSION_CHECK = 1,
    AUTOREGISTER = 2,
    LINK_PLATFORM = 3,
    OFFLINE_BATCH = 4,
    PULL_GAME_STATE = 5,
    PULL_GAMESTATE = PULL_GAME_STATE,
    PING = 6,
    PINGREQUEST = PING,
    GET_MESSAGES = 7,
    SEND_PLATFORM_MESSAGE = 8,
    SEND_PLATFORM_MESSAGES = SEND_PLATFORM_MESSAGE,
    FETCH_PUBLIC_PLAYER_INFO = 10,
    RESET_DATA_CHEAT = 11,
    RESET_DATA = RESET_DATA_CHEAT,
    SET_HARD_CURRENCY_CHEAT = 12,
    SET_HARD_CURRENCY = SET_HARD_CURRENCY_CHEAT,
    XPROMO_INFO = 13,
    GET_XPROMO_DATA = XPROMO_INFO,
    PLAYER_TEST_CASE_INFO = 14,
    REQUEST_PLAYER_TEST_CASE = PLAYER_TEST_CASE_INFO,
    GET_PAYMENT = 15,
    GET_RUNNING_OFFERS = 16,
    MOBILE_PAY_REQUEST_PACKAGE = 17,
  }
  #endregion
}

#pragma warning restore 1591, 0612, 0618, 3021
