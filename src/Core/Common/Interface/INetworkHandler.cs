/*
 * Client network hub that connects and disconnects, builds request headers and credentials, sends
 * or caches protobuf messages by command id, and runs request sequences. It passes server results
 * on as events. Most data-passing methods stand beside a like-named event, for example
 * SetOtherPlayersData and setOtherPlayersDataEventHandler, SetPlayerTestCase and
 * PlayerTestCaseUpdated, RegisterPayment and PaymentReceived, and ResetData and ResetedData. In
 * that pairing, a message handler passes data in through the method and subscribers receive it
 * through the event.
 */
using UnityEngine;
using System.Collections.Generic;

using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper;
using Com.Elroria.Echaplatformserver.Protobuf.Xmlversions;

using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata;

using SilentOrbit.ProtocolBuffers;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface INetworkHandler
	{
		/// <summary>
		/// Connection success, connection failure and ResetedData share the NetworkEventHandler
		/// delegate type.
		/// </summary>
		event NetworkEventHandler Connected;

		event NetworkEventHandler ConnectionFailed;

		event NetworkMessageEventHandler MessageReceived;

		event UpdateGameStateEventHandler GameStateUpdated;

		event SyncGameDataEventHandler SyncGameData;

		event UpdatePlayerTestCaseEventHandler PlayerTestCaseUpdated;

		event NetworkEventHandler ResetedData;

		/// <summary>
		/// Each of these lower-case events carries one kind of server response and sits beside a
		/// Set, Load or On method with the same stem.
		/// </summary>
		event SetOtherPlayersDataEventHandler setOtherPlayersDataEventHandler;

		event SetRunningOffersDataEventHandler setRunningOffersDataEventHandler;

		event SetBuyBundleResponseDataEventHandler setBuyBundleResponseDataEventHandler;

		event SetBuyLivesResponseDataEventHandler setBuyLivesResponseDataEventHandler;

		event SetBuyBoosterResponseDataEventHandler setBuyBoosterResponseDataEventHandler;

		event SetUseBoosterResponseDataEventHandler setUseBoosterResponseDataEventHandler;

		event OnClientServerConnectedEventHandler onClientServerConnectedEventHandler;

		event LoadCachedMessageCenterEventHandler loadCachedMessageCenterEventHandler;

		event SetMessageModelDataEventHandler setMessageModelDataEventHandler;

		event SetAcceptPlatformMessageResponseDataEventHandler setAcceptPlatformMessageResponseDataEventHandler;

		/// <summary>
		/// Payments and handler errors use plain Action delegates, unlike the custom delegate types
		/// above.
		/// </summary>
		event System.Action<Payment> PaymentReceived;

		event System.Action<string> HandlerError;

		bool IsCacheClean { get; }

		bool IsConnected { get; }

		bool IsInternetAvailable();

		ISessionModel Session { get; }

		long LastPingTime { get; set; }

		void ClearCache();

		/// <summary>
		/// Connect and Disconnect return the handler, which allows chained calls such as
		/// handler.Disconnect().Connect().
		/// </summary>
		INetworkHandler Connect();

		INetworkHandler Disconnect();

		/// <summary>
		/// clientCallbackId defaults to -1 when the caller supplies none.
		/// </summary>
		RequestHeader CreateRequestHeader(int clientCallbackId = -1);

		ExternalPlatformCredential CreateCredentials();

		void RegisterMessageInSequences(int type);

		void SetRemoteGameState(GameState remoteGameState);

		void SetSyncGameData(SyncGameDataResponse response);

		void SetOtherPlayersData(List<PublicPlayerInfo> playersData);

		void SetRunningOffersData(GetRunningOffersResponse getRunningOffersResponse);

		void SetBuyBundleResponseData(string status);

		void SetBuyLivesResponseData(BuyLivesResponseVo buyLivesResponseVo);

		void SetBuyBoosterResponseData(BuyBoosterResponseVo buyBoosterResponseVo);

		void SetUseBoosterResponseData(UseBoosterResponseVo useBoosterResponseVo);

		void OnClientServerConnected();

		void LoadCachedMessageCenter();

		void SetMessageModelData(List<PuzzlerMessage> messages);

		void SetAcceptPlatformMessageResponseData(int clientCallbackId);

		void SetPlayerTestCase(SplitrunTestScenarioNames name, string group);

		void ResetData();

		/// <summary>
		/// These three build methods return the protobuf objects XmlVersions, PlayerCredential and
		/// ClientEnvironment.
		/// </summary>
		XmlVersions BuildXmlVersions();

		PlayerCredential BuildPlayerCredential();

		ClientEnvironment BuildClientEnvironment();

		/// <summary>
		/// Update is declared here rather than inherited from IUpdatable, so some outside caller
		/// must invoke it.
		/// </summary>
		void Update();

		void SendCachedMessages();

		/// <summary>
		/// CacheMessage takes the same raw int command id and payload as the int SendMessage
		/// overload.
		/// </summary>
		void CacheMessage(int commandTypeInt, IProtoBuf payload);

		/// <summary>
		/// The SendMessage overloads accept the command as a raw int, a CoreCommands value or a
		/// GameCommands value, each with the same kind of payload.
		/// </summary>
		void SendMessage(int commandTypeInt, IProtoBuf payload);

		void SendMessage(CoreCommands commandTypeInt, IProtoBuf payload);

		void SendMessage(GameCommands commandTypeInt, IProtoBuf payload);

		/// <summary>
		/// The Request overloads mirror those three command id forms with an optional attachable
		/// that defaults to null, and a further form takes a whole NetworkSequence.
		/// </summary>
		void Request(int commandID, NetworkAttachable package = null);

		void Request(CoreCommands commandID, NetworkAttachable package = null);

		void Request(GameCommands commandID, NetworkAttachable package = null);

		void Request(NetworkSequence sequence);

		/// <summary>
		/// Registers a postprocess handler keyed by an int command id.
		/// </summary>
		void AddPostprocessHandler(int commandID, NetworkMessagePostprocessHandler handler);

		void RegisterPayment(Payment payment);

		void RegisterHandlerError(string error);
	}
}
