using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Assets.Scripts.com.elroria.Game.States.Signals;
using Assets.ServerCom.Scripts.Network.Requests.Game;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.puzzlerone.common.preferences;
using Com.Cytavik.Puzzler.Runtime;
using Core;
using Core.Commons.Modularity;
using Core.Net;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game-server jobs through NetworkHandler as PuzzlerRootContext joins it, against the stand-in on an ephemeral port.
[Collection("Contexts")]
public class NetworkTests : IDisposable
{
	GameServer _server = new GameServer(0);
	readonly StringWriter _log = new StringWriter();
	readonly TextWriter _writer;
	readonly TextWriter _console = Console.Error;

	public NetworkTests()
	{
		_server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", _server.Port.ToString());
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "Game-NetworkTests"));
		_writer = TextWriter.Synchronized(_log);
		Console.SetError(_writer);
	}

	public void Dispose()
	{
		PlayerLoop.Reset();
		_server.Stop();
		Console.SetError(_console);
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
	}

	string Log { get { lock (_writer) return _log.ToString(); } }

	T Get<T>() { return PuzzlerRootContext.Instance.injectionBinder.GetInstance<T>(); }

	INetworkHandler Handler { get { return Get<INetworkHandler>(); } }

	IPlayerDataModel Player { get { return Get<IPlayerDataModel>(); } }

	// Starts the game as the host does, with the stored session (null: none), and waits until it is logged in.
	void StartGame(string session = null)
	{
		PlayerLoop.Reset();
		Context.firstContext = null;
		// a new run of the app: the singletons of the last one go with its objects
		foreach (Type type in new[] { typeof(PuzzlerRootContext), typeof(PuzzlerRootContextView), typeof(GameStatesManager) })
			type.GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		Preferences.SetString("sessionId", session ?? string.Empty);
		File.Delete(Path.Combine(Application.persistentDataPath, "OfflineCommands.json"));
		int logins = Count("XPromoInfoResponseHandler");
		Scenes.Register();
		SceneManager.LoadSceneAsync("Root");
		Until(() => Count("XPromoInfoResponseHandler") > logins);
	}

	void Until(Func<bool> done, double seconds = 10)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out; log:\n" + Log);
			Program.Run(0.05f);
			Thread.Sleep(5);
		}
	}

	int Count(string text) { return Log.Split(text).Length - 1; }

	[Fact]
	public void NewPlayerRegistersAndLinks_ThenReturnsWithTheKeptSession()
	{
		StartGame();
		string session = Handler.Session.SessionId;
		uint playerId = Player.PelsaliaPlayerCredentials.PlayerId;
		Assert.Contains("AutoRegister is ok", Log);
		Assert.Contains("Game state: lives 5", Log);
		Assert.Equal(PuzzlerGameConstants.INITIAL_HC, Player.hardcurrency);
		Assert.NotEqual(0u, playerId);
		Assert.Equal(EGameMode.Online, Get<IGameModeModel>().GameMode);

		StartGame(Preferences.GetString("sessionId", null));
		Assert.Equal(session, Handler.Session.SessionId);
		Assert.Equal(playerId, Player.PelsaliaPlayerCredentials.PlayerId);
		Assert.Equal(1, Count("AutoRegister is ok"));
	}

	[Fact]
	public void InvalidSessionLeadsToANewRegistration()
	{
		StartGame("unknown-session");
		Assert.Contains("LinkPlatform invalid session id!", Log);
		Assert.NotEqual("unknown-session", Handler.Session.SessionId);
		Assert.NotEqual(0u, Player.PelsaliaPlayerCredentials.PlayerId);
	}

	[Fact]
	public void LostConnectionIsSeenAndReconnects()
	{
		StartGame();
		bool lost = false;
		Handler.ConnectionFailed += () => lost = true;
		int port = _server.Port;
		_server.Stop();
		Until(() => lost);
		Assert.Equal(EGameMode.Offline, Get<IGameModeModel>().GameMode);

		_server = new GameServer(port);
		_server.Start();
		Until(() => Count("XPromoInfoResponseHandler") == 2 && Handler.IsConnected, 15);
	}

	[Fact]
	public void CachedFinishLevelIsSentInAnOfflineBatch()
	{
		StartGame();
		var level = new NetworkAttachable();
		level.Add(NetworkAttachments.LevelOrder, 1);
		level.Add(NetworkAttachments.LevelScore, 1200);
		level.Add(NetworkAttachments.LevelStars, 2);
		level.Add(NetworkAttachments.LevelResult, true);
		Handler.Request(GameCommands.FINISH_LEVEL, level);
		Until(() => Log.Contains("OfflineBatch is ok"));
		Assert.True(Handler.IsCacheClean);
	}

	[Fact]
	public void HardCurrencyBuysLivesBoostersAndBundle_UntilThereIsNotEnough()
	{
		StartGame();
		var lives = new List<string>();
		var bundles = new List<string>();
		Get<BuyLivesResponseSignal>().AddListener(vo => lives.Add(vo.Status + " " + vo.Currency));
		Get<BuyBundleResponseSignal>().AddListener(bundles.Add);

		Handler.Request(GameCommands.BUY_LIVES);
		var booster = new NetworkAttachable();
		booster.Add(NetworkAttachments.BundleId, 401000);
		Handler.Request(GameCommands.BUY_BOOSTER, booster);
		Handler.Request(GameCommands.BUY_BUNDLE);
		Until(() => bundles.Count == 1 && Player.hardcurrency == 0);
		Assert.Equal(new[] { "success 21" }, lives);
		Assert.Equal("success", bundles[0]);
		Assert.Equal(3, Player.Boosters[PuzzlerGameConstants.UNLOCK_HAMMER_ID].Count);

		Handler.Request(GameCommands.BUY_LIVES);
		Until(() => lives.Count == 2);
		Assert.Equal("failure 0", lives[1]);
		Assert.Contains("NOT_ENOUGH_CURRENCY", Log);
	}

	[Fact]
	public void ServerTakesALifeWhenALevelStarts_AWinGivesItBack()
	{
		StartGame();
		var level = new NetworkAttachable();
		level.Add(NetworkAttachments.LevelOrder, 2);
		Handler.Request(GameCommands.START_LEVEL, level);
		Until(() => Player.lives == 4);
		Assert.InRange((int)Player.lastLife, TimeStampUtil.GetCurrentTime() - 3, TimeStampUtil.GetCurrentTime());

		level.Add(NetworkAttachments.LevelScore, 900);
		level.Add(NetworkAttachments.LevelStars, 1);
		level.Add(NetworkAttachments.LevelResult, true);
		Handler.Request(GameCommands.FINISH_LEVEL, level);
		Until(() => Player.lives == PuzzlerGameConstants.MAX_LIVES);
		// a level loaded without START_LEVEL (a retry) and lost
		level.Add(NetworkAttachments.LevelResult, false);
		Handler.Request(GameCommands.FINISH_LEVEL, level);
		Until(() => Player.lives == 4);
	}

	[Fact]
	public void MessagesAreSentFetchedAndAccepted_FriendsAndOffersArrive()
	{
		StartGame();
		var self = new ExternalPlatformCredential { Platform = ExternalPlatform.NONE, PlatformUserId = Handler.Session.SessionId };
		var message = new PuzzlerMessage { Id = new PuzzlerMessageIdentifier { PlatformMessageId = "m1", Type = PuzzlerMessageType.SEND_LIFE }, Sender = self };
		var send = new NetworkAttachable();
		send.Add(NetworkAttachments.ExternalPlatformCredential, new List<ExternalPlatformCredential> { self });
		send.Add(NetworkAttachments.PuzzlerMessage, message);
		Handler.Request(CoreCommands.SEND_PLATFORM_MESSAGES, send);
		Handler.Request(CoreCommands.GET_MESSAGES);
		Until(() => Get<IMessagesModel>().GetMessages().Count == 1);

		var accept = new NetworkAttachable();
		accept.Add(NetworkAttachments.PuzzlerMessageIdentifiers, new List<PuzzlerMessageIdentifier> { message.Id });
		int callbackId = -2;
		Handler.setAcceptPlatformMessageResponseDataEventHandler += id => callbackId = id;
		Handler.Request(AcceptPlatformMessageRequester.CommandId, accept);
		Until(() => callbackId != -2);

		bool friends = false, offers = false;
		Get<PublicPlayerInfoUpdatedSignal>().AddListener(() => friends = true);
		Handler.setRunningOffersDataEventHandler += response => offers = response.RunningPrivateOffers == "[]";
		var ids = new NetworkAttachable();
		ids.Add(NetworkAttachments.IngameFriendIds, new List<string> { "fb-1" });
		Handler.Request(CoreCommands.FETCH_PUBLIC_PLAYER_INFO, ids);
		Handler.Request(CoreCommands.GET_RUNNING_OFFERS);
		Until(() => friends && offers);
		Assert.Empty(Get<IFriendsModel>().Friends);
	}

	[Fact]
	public void AcceptingAnAskForLifeSendsTheAskerALife()
	{
		StartGame();
		var self = new ExternalPlatformCredential { Platform = ExternalPlatform.NONE, PlatformUserId = Handler.Session.SessionId };
		var ask = new PuzzlerMessageIdentifier { PlatformMessageId = "a1", Type = PuzzlerMessageType.ASK_FOR_LIFE };
		var send = new NetworkAttachable();
		send.Add(NetworkAttachments.ExternalPlatformCredential, new List<ExternalPlatformCredential> { self });
		send.Add(NetworkAttachments.PuzzlerMessage, new PuzzlerMessage { Id = ask, Sender = self });
		Handler.Request(CoreCommands.SEND_PLATFORM_MESSAGES, send);
		var accept = new NetworkAttachable();
		accept.Add(NetworkAttachments.PuzzlerMessageIdentifiers, new List<PuzzlerMessageIdentifier> { ask });
		Handler.Request(AcceptPlatformMessageRequester.CommandId, accept);
		Handler.Request(CoreCommands.GET_MESSAGES);
		// the player asked itself: the life it answered with comes to its own inbox
		Until(() => Get<IMessagesModel>().GetMessages().Exists(m => m.Message.Id.Type == PuzzlerMessageType.SEND_LIFE && m.Message.Sender.PlatformUserId == self.PlatformUserId));
	}

	[Fact]
	public void PaymentsPingAndCheats()
	{
		StartGame();
		// the package list parsed: the shop asks the store about its packages
		Until(() => Log.Contains("Getting product info for: hc_small, hc_large"));
		var amount = new NetworkAttachable();
		amount.Add(NetworkAttachments.HardCurrencyAmount, 500);
		Handler.Request(CoreCommands.SET_HARD_CURRENCY, amount);
		Handler.Request(CoreCommands.GET_PAYMENT);
		Handler.Request(CoreCommands.PINGREQUEST);
		// the ping time is now, in milliseconds
		Until(() => Player.hardcurrency == 500 && Math.Abs(Handler.LastPingTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) < 60000);

		bool reset = false;
		Handler.ResetedData += () => reset = true;
		Handler.Request(CoreCommands.RESET_DATA);
		Handler.Request(GameCommands.SYNC_GAME_DATA);
		Until(() => reset && Player.hardcurrency == PuzzlerGameConstants.INITIAL_HC);
	}

	[Fact]
	public void ErrorStatusFromTheServerIsTrackedAsHandlerError()
	{
		StartGame();
		var errors = new List<string>();
		Get<TrackNetworkHandlerErrorSignal>().AddListener(errors.Add);
		var amount = new NetworkAttachable();
		amount.Add(NetworkAttachments.HardCurrencyAmount, -1);
		Handler.Request(CoreCommands.SET_HARD_CURRENCY, amount);
		Until(() => errors.Count == 1);
		Assert.Contains("general error", errors[0]);
	}

	[Fact]
	public void NegativeCommandIdsGoThroughTheCoreNetworkProxy_OthersToTheSocketService()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var module = new CoreNetworkModule { Name = "proxy" };
		var services = new DependencyManager();
		module.Initialize(services);
		ISocketService socket = services.Get<ISocketService>("proxy");
		var received = new List<string>();
		services.Get<ISocketServiceProxy>("proxy").Map(-7, bytes => received.Add("proxy " + bytes[0]));
		socket.OnMessageReceivedHandler += msg => received.Add("socket " + msg.CommandID);
		socket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		using (TcpClient server = listener.AcceptTcpClient())
		{
			// LEBA frames: length (4 + payload) and command id, both big-endian, then the payload
			server.GetStream().Write(new byte[] { 0, 0, 0, 5, 0xFF, 0xFF, 0xFF, 0xF9, 42, 0, 0, 0, 5, 0, 0, 0, 7, 1 });
			Until(() => { module.Update(); return received.Count == 2; });
		}
		module.OnDestroy();
		listener.Stop();
		Assert.Equal(new[] { "proxy 42", "socket 7" }, received);
	}

	[Fact]
	public void HostInfoFindsLocalhost_AndTheInternetIsReachable()
	{
		var host = new HostInfo();
		bool found = false;
		host.OnGetHostInfoSuccessHandler += () => found = true;
		host.GetHostInfo("localhost", 7777);
		Stopwatch watch = Stopwatch.StartNew();
		while (!found && watch.Elapsed.TotalSeconds < 5)
			Thread.Sleep(10);
		Assert.True(IPAddress.IsLoopback(host.RemoteEndPoint.Address));
		Assert.Equal(7777, host.RemoteEndPoint.Port);

		StartGame();
		Assert.NotEqual(NetworkReachabilityStatus.NotReachable, ConnectionSettings.Reachability.InternetReachability);
	}
}
