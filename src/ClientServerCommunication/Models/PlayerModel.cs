/*
 * Declares callback signatures that deliver results to listeners: other players' public info,
 * responses to buying boosters, lives and bundles, booster use, an accepted platform message and a
 * list of messages.
 */
using System.Collections.Generic;

using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;

using UnityEngine;
public delegate void SetOtherPlayersDataEventHandler(List<PublicPlayerInfo> otherPlayersData);
public delegate void SetBuyBoosterResponseDataEventHandler(BuyBoosterResponseVo buyBoosterResponseVo);
public delegate void SetBuyLivesResponseDataEventHandler(BuyLivesResponseVo buyLivesResponseVo);
public delegate void SetUseBoosterResponseDataEventHandler(UseBoosterResponseVo useBoosterResponseVo);
/// <summary>
/// The bundle purchase result arrives only as a status string.
/// </summary>
public delegate void SetBuyBundleResponseDataEventHandler(string status);
/// <summary>
/// Passes back only the client callback id, not a response object.
/// </summary>
public delegate void SetAcceptPlatformMessageResponseDataEventHandler(int clientCallbackId);
public delegate void SetMessageModelDataEventHandler(List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage> messages);
