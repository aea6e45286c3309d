// The game-server stand-in (a plain stand-in: the game's server is not rebuilt). It listens on 127.0.0.1,
// reads LEBA frames (4-byte big-endian length = 4 + payload length, 4-byte big-endian command id, the
// protobuf message), decodes each request with the game's own protobuf classes and answers with the matching
// response under the same command id, from a small in-memory state per player: the session ids it hands out,
// hard currency that purchases spend, lives, boosters, completed levels and the messages sent between players.
// The store receipt commands come on ids of their own (VPP 200, OTL 201, FTA 202) without a session: they count for the
// player last registered or linked on the connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Com.Elroria.Echaplatformserver.Protobuf.Autoregister;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;
using Com.Elroria.Echaplatformserver.Protobuf.Linkplatform;
using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Getpayment;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper;
using Com.Elroria.Echaplatformserver.Protobuf.Ping;
using Com.Elroria.Echaplatformserver.Protobuf.Pullgamestate;
using Com.Elroria.Echaplatformserver.Protobuf.Pushgamestate;
using Com.Elroria.Echaplatformserver.Protobuf.Versioncheck;
using Com.Quabeto.Core.Protocol.Payment.Mobile;
using Com.Quabeto.Core.Protocol.Player;
using Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Resetdata;
using Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Sethardcurrency;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Acceptplatformmessage;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Getmessages;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Sendplatformmessage;
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;
using Pz.Protobuf.Raw.Client.Puzzlercore.Splitrun.Playertestcaseinfo;
using Pz.Protobuf.Raw.Client.Puzzlercore.Xpromo.Xpromoinfo;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Startlevel;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybooster;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybundle;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buylives;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Usebooster;
using SilentOrbit.ProtocolBuffers;
using GameState = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState;
using Payment = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment;
using Status = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.GeneralStatus;

public class GameServer
{
	// AcceptPlatformMessageRequester.CommandId: the client sends this literal id
	const int AcceptPlatformMessage = 9;
	// the bundle OutOfMovesFloaterMediator buys (it checks for 9 hard currency first)
	const int ExtraMovesBundleId = 402000;
	const int ExtraMovesBundleCost = 9;
	const string PaymentStore = "googleplay";
	// the hard-currency packages: the shop lists those without "custom" and shows "currency2"
	const string PackageListJson =
		"[{\"packageName\":\"hc_small\",\"basePackageName\":\"hc_small\",\"bonusInPercent\":0,\"currency2\":50,\"currency2_regular\":50}," +
		"{\"packageName\":\"hc_large\",\"basePackageName\":\"hc_large\",\"bonusInPercent\":20,\"currency2\":120,\"currency2_regular\":100}]";
	static readonly Dictionary<string, int> PackageCurrency = new Dictionary<string, int> { { "hc_small", 50 }, { "hc_large", 120 } };
	// the payment receipt commands (PuzzlerRootContext's NetworkSettings): they carry no session, so they are the
	// player's last linked on the connection
	const int VerifyPaymentReceipt = 200;
	const int OpenTransactionList = 201;
	const int FinishTransaction = 202;
	const int PhpAlreadyCompleted = -1;
	const int PhpBadParameters = -22;

	// booster bundles BUY_BOOSTER may name: bundle id -> booster id, amount, cost in hard currency
	static readonly Dictionary<int, int[]> BoosterBundles = new Dictionary<int, int[]>
	{
		{ 401000, new[] { PuzzlerGameConstants.UNLOCK_HAMMER_ID, 3, 12 } },
		{ 401001, new[] { PuzzlerGameConstants.UNLOCK_CROSS_ID, 3, 12 } },
		{ 401003, new[] { PuzzlerGameConstants.UNLOCK_COLOR_EATER_ID, 3, 15 } },
	};

	class Player
	{
		public uint Id;
		public string SessionId;
		public string FacebookId;
		public long HardCurrency;
		public uint Lives;
		// when the count for the next life started; a level started (START_LEVEL) and not finished yet
		public uint LivesCounterStart;
		public bool LevelStarted;
		public int RegistrationTime;
		public bool Linked;
		public bool OffersStarted;
		public Dictionary<int, uint> Boosters = new Dictionary<int, uint>();
		public Dictionary<int, LevelState> Levels = new Dictionary<int, LevelState>();
		public List<Payment> Payments = new List<Payment>();
		// open store transactions (verified, not finished): order id -> product id
		public Dictionary<string, string> OpenTransactions = new Dictionary<string, string>();
	}

	// what the server knows of one connection
	class Connection
	{
		public Player Player;
	}

	readonly int _requestedPort;
	readonly object _lock = new object();
	readonly Dictionary<string, Player> _sessions = new Dictionary<string, Player>();
	readonly Dictionary<string, Player> _facebookUsers = new Dictionary<string, Player>();
	readonly Dictionary<string, List<PuzzlerMessage>> _inboxes = new Dictionary<string, List<PuzzlerMessage>>();
	readonly List<TcpClient> _clients = new List<TcpClient>();
	readonly HashSet<string> _completedOrders = new HashSet<string>();
	TcpListener _listener;
	uint _nextPlayerId = 1;
	uint _nextTrackingId = 1;

	public GameServer(int port)
	{
		_requestedPort = port;
	}

	public int Port { get; private set; }

	public int Start()
	{
		_listener = new TcpListener(IPAddress.Loopback, _requestedPort);
		_listener.Start();
		Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
		Task.Run(AcceptLoop);
		return Port;
	}

	public void Stop()
	{
		_listener.Stop();
		lock (_clients)
		{
			foreach (TcpClient client in _clients)
				client.Close();
			_clients.Clear();
		}
	}

	async Task AcceptLoop()
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = await _listener.AcceptTcpClientAsync();
			}
			catch (Exception)
			{
				return;
			}
			lock (_clients)
				_clients.Add(client);
			_ = Task.Run(() => Serve(client));
		}
	}

	async Task Serve(TcpClient client)
	{
		NetworkStream stream = client.GetStream();
		byte[] buffer = new byte[4096];
		int count = 0;
		Connection connection = new Connection();
		try
		{
			while (true)
			{
				if (count == buffer.Length)
					Array.Resize(ref buffer, buffer.Length * 2);
				int read = await stream.ReadAsync(buffer, count, buffer.Length - count);
				if (read == 0)
					break;
				count += read;
				int offset = 0;
				while (count - offset >= 4)
				{
					int length = ReadInt(buffer, offset);
					if (length < 4)
						throw new InvalidDataException("frame length under 4: " + length);
					if (count - offset < 4 + length)
						break;
					int commandId = ReadInt(buffer, offset + 4);
					byte[] payload = new byte[length - 4];
					Array.Copy(buffer, offset + 8, payload, 0, payload.Length);
					offset += 4 + length;
					foreach (KeyValuePair<int, IProtoBuf> response in Answer(connection, commandId, payload))
						Write(stream, response.Key, response.Value.ToBytes());
				}
				Array.Copy(buffer, offset, buffer, 0, count - offset);
				count -= offset;
			}
		}
		catch (Exception e)
		{
			if (!(e is IOException) && !(e is ObjectDisposedException))
				Console.WriteLine("GameServer: connection closed: " + e.Message);
		}
		lock (_clients)
			_clients.Remove(client);
		client.Close();
	}

	static int ReadInt(byte[] buffer, int offset)
	{
		return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
	}

	static void Write(NetworkStream stream, int commandId, byte[] payload)
	{
		byte[] frame = new byte[8 + payload.Length];
		int length = 4 + payload.Length;
		frame[0] = (byte)(length >> 24); frame[1] = (byte)(length >> 16); frame[2] = (byte)(length >> 8); frame[3] = (byte)length;
		frame[4] = (byte)(commandId >> 24); frame[5] = (byte)(commandId >> 16); frame[6] = (byte)(commandId >> 8); frame[7] = (byte)commandId;
		Array.Copy(payload, 0, frame, 8, payload.Length);
		stream.Write(frame, 0, frame.Length);
	}

	static string CommandName(int commandId)
	{
		if (commandId == AcceptPlatformMessage)
			return "ACCEPT_PLATFORM_MESSAGE";
		if (Enum.IsDefined(typeof(CoreCommands), commandId))
			return ((CoreCommands)commandId).ToString();
		if (Enum.IsDefined(typeof(GameCommands), commandId))
			return ((GameCommands)commandId).ToString();
		return commandId.ToString();
	}

	static void Log(int commandId, string text)
	{
		Console.WriteLine("GameServer: " + CommandName(commandId) + " " + text);
	}

	static uint Now()
	{
		return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	static ResponseHeader Header(Status status, RequestHeader request)
	{
		return new ResponseHeader { Status = status, ServerTime = Now(), ClientCallbackId = request != null ? request.ClientCallbackId : -1 };
	}

	// the frames that answer one request: the response under the request's id (none for FTA), after a
	// verified receipt also the open transactions
	List<KeyValuePair<int, IProtoBuf>> Answer(Connection connection, int commandId, byte[] payload)
	{
		List<KeyValuePair<int, IProtoBuf>> frames = new List<KeyValuePair<int, IProtoBuf>>();
		lock (_lock)
		{
			if (commandId >= VerifyPaymentReceipt && commandId <= FinishTransaction)
				return Payment(connection, commandId, payload, frames);
			IProtoBuf response = Answer(commandId, payload);
			if (response != null)
				frames.Add(new KeyValuePair<int, IProtoBuf>(commandId, response));
			AutoregisterResponse registered = response as AutoregisterResponse;
			LinkPlatformResponse linked = response as LinkPlatformResponse;
			if (registered != null)
				connection.Player = _sessions[registered.SessionId];
			else if (linked != null && linked.Header.Status == Status.OK)
				connection.Player = Find(LinkPlatformRequest.Deserialize(payload).Header);
		}
		return frames;
	}

	// VPP: a receipt (base64 of JSON with "productId" and "orderId") credits the package's hard currency once
	// and stays open until FTA; OTL lists the open transactions; FTA finishes one
	List<KeyValuePair<int, IProtoBuf>> Payment(Connection connection, int commandId, byte[] payload, List<KeyValuePair<int, IProtoBuf>> frames)
	{
		Player player = connection.Player;
		switch (commandId)
		{
			case VerifyPaymentReceipt:
				VerifyPaymentReceiptRequestMsg verify = VerifyPaymentReceiptRequestMsg.Deserialize(payload);
				string productId, orderId;
				int php = 0;
				if (player == null || !ReadReceipt(verify.Receipt, out productId, out orderId) || !PackageCurrency.ContainsKey(productId))
					php = PhpBadParameters;
				else if (!_completedOrders.Add(orderId))
					php = PhpAlreadyCompleted;
				else
				{
					player.Payments.Add(HardCurrencyPayment(player, player.HardCurrency + PackageCurrency[productId]));
					player.OpenTransactions[orderId] = productId;
				}
				Log(commandId, "VPP store " + verify.Store + ": PHP " + php + (player != null ? ", hard currency " + player.HardCurrency : ", no player on the connection"));
				frames.Add(new KeyValuePair<int, IProtoBuf>(commandId, new VerifyPaymentReceiptResponseMsg { ResponseCode = php == 0 ? 0u : 1u, PhpResponse = php.ToString() }));
				if (php == 0)
					frames.Add(new KeyValuePair<int, IProtoBuf>(OpenTransactionList, OpenTransactions(player)));
				break;
			case OpenTransactionList:
				Log(commandId, "OTL store " + OpenTransactionListRequestMsg.Deserialize(payload).Store + ": " + (player != null ? player.OpenTransactions.Count : 0) + " open");
				frames.Add(new KeyValuePair<int, IProtoBuf>(commandId, OpenTransactions(player)));
				break;
			case FinishTransaction:
				FinishTransationRequestMsg finish = FinishTransationRequestMsg.Deserialize(payload);
				bool finished = player != null && player.OpenTransactions.Remove(finish.TransactionId);
				Log(commandId, "FTA store " + finish.Store + " order " + finish.TransactionId + (finished ? ": finished" : ": not open"));
				break;
			default:
				Log(commandId, "unknown command, not answered");
				break;
		}
		return frames;
	}

	static bool ReadReceipt(string receipt, out string productId, out string orderId)
	{
		productId = orderId = null;
		try
		{
			string json = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(receipt));
			Newtonsoft.Json.Linq.JObject fields = Newtonsoft.Json.Linq.JObject.Parse(json);
			productId = (string)fields["productId"];
			orderId = (string)fields["orderId"];
		}
		catch (Exception)
		{
			return false;
		}
		return productId != null && orderId != null;
	}

	// each transaction one JSON object {"N": product id, "ID": order id}, as OpenTransactionsParser reads them
	static OpenTransactionListResponseMsg OpenTransactions(Player player)
	{
		List<string> transactions = new List<string>();
		if (player != null)
			foreach (KeyValuePair<string, string> open in player.OpenTransactions)
				transactions.Add(Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, string> { { "N", open.Value }, { "ID", open.Key } }));
		return new OpenTransactionListResponseMsg { ResponseCode = 0, Transactions = transactions };
	}

	IProtoBuf Answer(int commandId, byte[] payload)
	{
		if (commandId == AcceptPlatformMessage)
			return AcceptMessages(AcceptPlatformMessageRequest.Deserialize(payload));
		switch (commandId)
		{
			case (int)CoreCommands.VERSION_CHECK:
				VersionCheckRequest version = VersionCheckRequest.Deserialize(payload);
				Log(commandId, "version " + version.CurrentVersion + " " + version.ClientEnvironment + ": OK");
				return new VersionCheckResponse { Header = Header(Status.OK, null) };
			case (int)CoreCommands.AUTOREGISTER:
				return Autoregister(AutoregisterRequest.Deserialize(payload));
			case (int)CoreCommands.LINK_PLATFORM:
				return LinkPlatform(LinkPlatformRequest.Deserialize(payload));
			case (int)CoreCommands.OFFLINE_BATCH:
				return OfflineBatch(OfflineBatchRequest.Deserialize(payload));
			case (int)CoreCommands.PULL_GAME_STATE:
				return PullGameState(PullGameStateRequest.Deserialize(payload));
			case (int)CoreCommands.PING:
				PingRequest ping = PingRequest.Deserialize(payload);
				Log(commandId, "client time " + ping.ClientTimeMs);
				return new PingResponse { ClientTimeMs = ping.ClientTimeMs, ServerTimeMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
			case (int)CoreCommands.GET_MESSAGES:
				return GetMessages(GetMessagesRequest.Deserialize(payload));
			case (int)CoreCommands.SEND_PLATFORM_MESSAGE:
				return SendMessage(SendPlatformMessageRequest.Deserialize(payload));
			case (int)CoreCommands.FETCH_PUBLIC_PLAYER_INFO:
				return FetchPublicPlayerInfo(FetchPublicPlayerInfoRequest.Deserialize(payload));
			case (int)CoreCommands.RESET_DATA:
				return ResetData(ResetDataRequest.Deserialize(payload));
			case (int)CoreCommands.SET_HARD_CURRENCY:
				return SetHardCurrency(SetHardCurrencyRequest.Deserialize(payload));
			case (int)CoreCommands.XPROMO_INFO:
				XPromoInfoRequest xpromo = XPromoInfoRequest.Deserialize(payload);
				Log(commandId, "location " + xpromo.Location + (XPromo ? ": promo on" : ": promo off"));
				return new XPromoInfoResponse { PromoEnabled = XPromo };
			case (int)CoreCommands.PLAYER_TEST_CASE_INFO:
				return PlayerTestCase(PlayerTestCaseInfoRequest.Deserialize(payload));
			case (int)CoreCommands.GET_PAYMENT:
				return GetPayment(GetPaymentRequest.Deserialize(payload));
			case (int)CoreCommands.GET_RUNNING_OFFERS:
				return GetRunningOffers(GetRunningOffersRequest.Deserialize(payload));
			case (int)CoreCommands.MOBILE_PAY_REQUEST_PACKAGE:
				PaymentPackageListRequestMsg packages = PaymentPackageListRequestMsg.Deserialize(payload);
				bool known = packages.Store == PaymentStore;
				Newtonsoft.Json.Linq.JArray list = PackageList();
				Log(commandId, "store " + packages.Store + (known ? ": " + list.Count + " packages" : ": shop not available"));
				return new PaymentPackageListResponseMsg { ErrorCode = known ? 0u : 1u, PackageListJson = known ? list.ToString(Newtonsoft.Json.Formatting.None) : null };
			case (int)GameCommands.SYNC_GAME_DATA:
				return SyncGameData(SyncGameDataRequest.Deserialize(payload));
			case (int)GameCommands.BUY_BUNDLE:
				return BuyBundle(BuyBundleRequest.Deserialize(payload));
			case (int)GameCommands.BUY_LIVES:
				return BuyLives(BuyLivesRequest.Deserialize(payload));
			case (int)GameCommands.BUY_BOOSTER:
				return BuyBooster(BuyBoosterRequest.Deserialize(payload));
			case (int)GameCommands.START_LEVEL:
			case (int)GameCommands.FINISH_LEVEL:
			case (int)GameCommands.USE_BOOSTER:
				return GameCommand(commandId, payload);
		}
		Log(commandId, "unknown command, not answered");
		return null;
	}

	Player Find(RequestHeader header)
	{
		Player player;
		if (header != null && header.SessionId != null && _sessions.TryGetValue(header.SessionId, out player))
			return player;
		return null;
	}

	Player Register()
	{
		Player player = new Player
		{
			Id = _nextPlayerId++,
			SessionId = Guid.NewGuid().ToString("N"),
			HardCurrency = PuzzlerGameConstants.INITIAL_HC,
			Lives = (uint)PuzzlerGameConstants.MAX_LIVES,
			LivesCounterStart = Now(),
			RegistrationTime = (int)Now(),
		};
		_sessions[player.SessionId] = player;
		return player;
	}

	static PlayerData PlayerData(Player player)
	{
		return new PlayerData
		{
			PelsaliaPlayerCredentials = new PlayerCredential { ServerId = 1, PlayerId = player.Id },
			UnusedField1 = string.Empty,
			UnusedField2 = string.Empty,
		};
	}

	// lives come back one every SecondsToGainLife from the time their count started, as the client's LivesManager
	// counts them; while they are full the count starts anew, so it starts when a life is spent
	static void RegenerateLives(Player player)
	{
		uint max = (uint)PuzzlerGameConstants.MAX_LIVES, cooldown = (uint)EnvironmentConstants.SecondsToGainLife;
		if (player.Lives < max)
		{
			uint gained = (Now() - player.LivesCounterStart) / cooldown;
			player.Lives = Math.Min(player.Lives + gained, max);
			player.LivesCounterStart += gained * cooldown;
		}
		if (player.Lives >= max)
			player.LivesCounterStart = Now();
	}

	static GameState State(Player player)
	{
		RegenerateLives(player);
		return new GameState
		{
			Lives = player.Lives,
			LivesCounterStartTimestamp = player.LivesCounterStart,
			CompletedLevels = player.Levels.Values.OrderBy(l => l.Ordinal).ToList(),
			Boosters = Boosters(player),
			FriendGates = new List<FriendGateData>(),
			LevelStats = new List<LevelStats>(),
			DailyBonus = new DailyBonus(),
		};
	}

	static List<Booster> Boosters(Player player)
	{
		return player.Boosters.Select(b => new Booster { BoosterId = b.Key, Charges = b.Value }).ToList();
	}

	static ExternalPlatformCredential Credential(Player player)
	{
		return string.IsNullOrEmpty(player.FacebookId)
			? new ExternalPlatformCredential { Platform = ExternalPlatform.NONE, PlatformUserId = player.SessionId }
			: new ExternalPlatformCredential { Platform = ExternalPlatform.FACEBOOK, PlatformUserId = player.FacebookId };
	}

	CurrencyFlowDetail Flow(Player player, long total)
	{
		int delta = (int)(total - player.HardCurrency);
		player.HardCurrency = total;
		return new CurrencyFlowDetail { Delta = delta, Total = (ulong)total, TrackingInfo = new TrackingInformation { TrackingId = _nextTrackingId++, Data = string.Empty } };
	}

	IProtoBuf Autoregister(AutoregisterRequest request)
	{
		Player player = Register();
		Log((int)CoreCommands.AUTOREGISTER, "device " + request.DeviceId + ": player " + player.Id + ", session " + player.SessionId);
		return new AutoregisterResponse
		{
			Header = Header(Status.OK, null),
			SessionId = player.SessionId,
			PlayerData = PlayerData(player),
			GameState = State(player),
		};
	}

	IProtoBuf LinkPlatform(LinkPlatformRequest request)
	{
		Player player = Find(request.Header);
		if (player == null)
		{
			Log((int)CoreCommands.LINK_PLATFORM, "session '" + (request.Header != null ? request.Header.SessionId : null) + "': INVALID_SESSION_ID");
			return new LinkPlatformResponse { Header = Header(Status.INVALID_SESSION_ID, request.Header) };
		}
		bool firstFacebook = false;
		if (request.Credentials != null && request.Credentials.Platform == ExternalPlatform.FACEBOOK && !string.IsNullOrEmpty(request.Credentials.PlatformUserId))
		{
			firstFacebook = player.FacebookId != request.Credentials.PlatformUserId;
			// the Facebook connect reward the client shows (FacebookIncentivize), credited on the first link with Facebook
			if (player.FacebookId == null)
				player.HardCurrency += PuzzlerGameConstants.MOBILE_CONNECT_BONUS_HC;
			player.FacebookId = request.Credentials.PlatformUserId;
			_facebookUsers[player.FacebookId] = player;
		}
		bool firstSession = !player.Linked;
		player.Linked = true;
		Log((int)CoreCommands.LINK_PLATFORM, "player " + player.Id + " " + Credential(player).Platform + ": OK, hard currency " + player.HardCurrency);
		return new LinkPlatformResponse
		{
			Header = Header(Status.OK, request.Header),
			RemoteGameState = State(player),
			PlayerData = PlayerData(player),
			IsFirstConnectToFacebook = firstFacebook,
			IsFirstSession = firstSession,
			RegistrationTimeStamp = player.RegistrationTime,
			SecondsSinceRegistration = (int)Now() - player.RegistrationTime,
		};
	}

	IProtoBuf OfflineBatch(OfflineBatchRequest request)
	{
		int commandId = (int)CoreCommands.OFFLINE_BATCH;
		List<OfflineCommand> commands = request.OfflineCommands ?? new List<OfflineCommand>();
		Player player;
		if (request.SessionId == null || !_sessions.TryGetValue(request.SessionId, out player))
		{
			if (commands.Count == 0 || commands[0].CommandId != (int)CoreCommands.AUTOREGISTER)
			{
				Log(commandId, commands.Count + " commands, unknown session '" + request.SessionId + "': GENERAL_ERROR");
				return new OfflineBatchResponse { ResponseState = OfflineBatchResponse.State.GENERAL_ERROR, SessionId = request.SessionId ?? string.Empty };
			}
			player = Register();
		}
		Log(commandId, commands.Count + " commands for player " + player.Id);
		foreach (OfflineCommand command in commands)
		{
			if (command.CommandId == (int)CoreCommands.AUTOREGISTER)
				continue;
			if (!Apply(player, command.CommandId, command.Request))
				Log(command.CommandId, "in offline batch: not a batched command, skipped");
		}
		return new OfflineBatchResponse { ResponseState = OfflineBatchResponse.State.OK, SessionId = player.SessionId, RemoteGameState = State(player) };
	}

	// START_LEVEL, FINISH_LEVEL and USE_BOOSTER: the commands the client caches for the offline batch.
	// Lives as the client counts them: a level takes a life when it starts (START_LEVEL; a level loaded without it,
	// a retry or the level after a win, when it finishes) and a win gives it back.
	bool Apply(Player player, int commandId, byte[] payload)
	{
		RegenerateLives(player);
		switch (commandId)
		{
			case (int)GameCommands.START_LEVEL:
				StartLevelRequest start = StartLevelRequest.Deserialize(payload);
				if (player.Lives > 0)
					player.Lives--;
				player.LevelStarted = true;
				Log(commandId, "player " + player.Id + " level " + start.LevelOrder + ", lives " + player.Lives);
				return true;
			case (int)GameCommands.FINISH_LEVEL:
				FinishLevelRequest finish = FinishLevelRequest.Deserialize(payload);
				LevelState level = finish.LevelData ?? new LevelState();
				if (!player.LevelStarted && player.Lives > 0)
					player.Lives--;
				player.LevelStarted = false;
				if (finish.FinishState == FinishLevelRequest.LevelFinishState.WON)
				{
					LevelState best;
					if (!player.Levels.TryGetValue(level.Ordinal, out best) || best.Score < level.Score)
						player.Levels[level.Ordinal] = new LevelState { Ordinal = level.Ordinal, Score = level.Score, Stars = Math.Max(level.Stars, best != null ? best.Stars : 0) };
					player.Lives = Math.Min(player.Lives + 1, (uint)PuzzlerGameConstants.MAX_LIVES);
				}
				Log(commandId, "player " + player.Id + " level " + level.Ordinal + " " + finish.FinishState + " score " + level.Score + " stars " + level.Stars + ", lives " + player.Lives);
				return true;
			case (int)GameCommands.USE_BOOSTER:
				UseBoosterRequest use = UseBoosterRequest.Deserialize(payload);
				uint charges;
				player.Boosters.TryGetValue((int)use.BoosterId, out charges);
				if (charges > 0)
					player.Boosters[(int)use.BoosterId] = charges - 1;
				Log(commandId, "player " + player.Id + " booster " + use.BoosterId + ", charges left " + (charges > 0 ? charges - 1 : 0));
				return true;
		}
		return false;
	}

	IProtoBuf GameCommand(int commandId, byte[] payload)
	{
		RequestHeader header = commandId == (int)GameCommands.START_LEVEL ? StartLevelRequest.Deserialize(payload).Header
			: commandId == (int)GameCommands.FINISH_LEVEL ? FinishLevelRequest.Deserialize(payload).Header
			: UseBoosterRequest.Deserialize(payload).Header;
		Player player = Find(header);
		if (player == null)
			Log(commandId, "INVALID_SESSION_ID");
		else
			Apply(player, commandId, payload);
		Status status = player != null ? Status.OK : Status.INVALID_SESSION_ID;
		if (commandId == (int)GameCommands.USE_BOOSTER)
			return new UseBoosterResponse { Header = Header(status, header), OwnedBoosters = player != null ? Boosters(player) : null };
		return new PushGameStateResponse { Header = Header(status, header), GameState = player != null ? State(player) : null };
	}

	IProtoBuf PullGameState(PullGameStateRequest request)
	{
		Player player = Find(request.Header);
		Log((int)CoreCommands.PULL_GAME_STATE, player != null ? "player " + player.Id + ": lives " + player.Lives + ", levels " + player.Levels.Count : "INVALID_SESSION_ID");
		return new PullGameStateResponse
		{
			Header = Header(player != null ? Status.OK : Status.INVALID_SESSION_ID, request.Header),
			GameState = player != null ? State(player) : new GameState { DailyBonus = new DailyBonus() },
		};
	}

	IProtoBuf SyncGameData(SyncGameDataRequest request)
	{
		Player player = Find(request.Header);
		Log((int)GameCommands.SYNC_GAME_DATA, player != null ? "player " + player.Id + ": hard currency " + player.HardCurrency : "INVALID_SESSION_ID");
		return new SyncGameDataResponse
		{
			Header = Header(player != null ? Status.OK : Status.INVALID_SESSION_ID, request.Header),
			HardCurrency = player != null ? (ulong)player.HardCurrency : 0,
		};
	}

	IProtoBuf PlayerTestCase(PlayerTestCaseInfoRequest request)
	{
		Player player = Find(request.Header);
		string group = player != null && player.Id % 2 == 0 ? "B" : "A";
		Log((int)CoreCommands.PLAYER_TEST_CASE_INFO, "scenario " + request.TestScenarioName + ": group " + group);
		return new PlayerTestCaseInfoResponse
		{
			Header = Header(player != null ? Status.OK : Status.INVALID_SESSION_ID, request.Header),
			TestScenarioName = request.TestScenarioName,
			TestCaseInfoJson = "{\"group\":\"" + group + "\"}",
		};
	}

	IProtoBuf BuyBundle(BuyBundleRequest request)
	{
		int commandId = (int)GameCommands.BUY_BUNDLE;
		Player player = Find(request.Header);
		BuyBundleResponse response = new BuyBundleResponse();
		if (player == null)
			response.Header = Header(Status.INVALID_SESSION_ID, request.Header);
		else if (request.BundleId != ExtraMovesBundleId)
		{
			response.Header = Header(Status.CUSTOM_ERROR, request.Header);
			response.customError = BuyBundleResponse.CustomError.INVALID_ID;
		}
		else if (player.HardCurrency < ExtraMovesBundleCost)
		{
			response.Header = Header(Status.CUSTOM_ERROR, request.Header);
			response.customError = BuyBundleResponse.CustomError.NOT_ENOUGH_CURRENCY;
		}
		else
		{
			response.Header = Header(Status.OK, request.Header);
			response.CurrencyFlow = Flow(player, player.HardCurrency - ExtraMovesBundleCost);
		}
		Log(commandId, "bundle " + request.BundleId + ": " + Result(response.Header, response.customError.ToString(), player));
		return response;
	}

	IProtoBuf BuyLives(BuyLivesRequest request)
	{
		int cost = PuzzlerGameConstants.BUY_LIVES_COST;
		Player player = Find(request.Header);
		BuyLivesResponse response = new BuyLivesResponse();
		if (player == null)
			response.Header = Header(Status.INVALID_SESSION_ID, request.Header);
		else if (player.HardCurrency < cost)
		{
			response.Header = Header(Status.CUSTOM_ERROR, request.Header);
			response.customError = BuyLivesResponse.CustomError.NOT_ENOUGH_CURRENCY;
		}
		else
		{
			response.Header = Header(Status.OK, request.Header);
			response.CurrencyFlow = Flow(player, player.HardCurrency - cost);
			player.Lives = (uint)PuzzlerGameConstants.MAX_LIVES;
		}
		Log((int)GameCommands.BUY_LIVES, Result(response.Header, response.customError.ToString(), player) + (player != null ? ", lives " + player.Lives : ""));
		return response;
	}

	IProtoBuf BuyBooster(BuyBoosterRequest request)
	{
		Player player = Find(request.Header);
		BuyBoosterResponse response = new BuyBoosterResponse();
		int[] bundle;
		if (player == null)
			response.Header = Header(Status.INVALID_SESSION_ID, request.Header);
		else if (!BoosterBundles.TryGetValue(request.BundleId, out bundle))
		{
			response.Header = Header(Status.CUSTOM_ERROR, request.Header);
			response.customError = BuyBoosterResponse.CustomError.INVALID_ID;
		}
		else if (player.HardCurrency < bundle[2])
		{
			response.Header = Header(Status.CUSTOM_ERROR, request.Header);
			response.customError = BuyBoosterResponse.CustomError.NOT_ENOUGH_CURRENCY;
		}
		else
		{
			uint charges;
			player.Boosters.TryGetValue(bundle[0], out charges);
			player.Boosters[bundle[0]] = charges + (uint)bundle[1];
			response.Header = Header(Status.OK, request.Header);
			response.CurrencyFlow = Flow(player, player.HardCurrency - bundle[2]);
			response.OwnedBoosters = Boosters(player);
		}
		Log((int)GameCommands.BUY_BOOSTER, "bundle " + request.BundleId + ": " + Result(response.Header, response.customError.ToString(), player));
		return response;
	}

	static string Result(ResponseHeader header, string customError, Player player)
	{
		if (header.Status == Status.CUSTOM_ERROR)
			return "CUSTOM_ERROR " + customError + ", hard currency " + player.HardCurrency;
		if (header.Status != Status.OK)
			return header.Status.ToString();
		return "OK, hard currency " + player.HardCurrency;
	}

	IProtoBuf GetMessages(GetMessagesRequest request)
	{
		Player player = Find(request.Header);
		List<PuzzlerMessage> messages = new List<PuzzlerMessage>();
		if (player != null)
			foreach (string id in new[] { player.SessionId, player.FacebookId })
				if (id != null && _inboxes.ContainsKey(id))
					messages.AddRange(_inboxes[id]);
		Log((int)CoreCommands.GET_MESSAGES, player != null ? "player " + player.Id + ": " + messages.Count + " messages" : "INVALID_SESSION_ID");
		return new GetMessagesResponse
		{
			Header = Header(player != null ? Status.OK : Status.INVALID_SESSION_ID, request.Header),
			Messages = messages,
		};
	}

	IProtoBuf SendMessage(SendPlatformMessageRequest request)
	{
		int commandId = (int)CoreCommands.SEND_PLATFORM_MESSAGE;
		Player player = Find(request.Header);
		SendPlatformMessageResponse response = new SendPlatformMessageResponse { FailedReceivers = new List<SendPlatformMessageResponse.ReceiverResult>() };
		if (player == null)
		{
			Log(commandId, "INVALID_SESSION_ID");
			response.Header = Header(Status.INVALID_SESSION_ID, request.Header);
			return response;
		}
		PuzzlerMessage message = request.Message;
		if (message.Sender == null)
			message.Sender = Credential(player);
		message.CreationTime = Now();
		foreach (ExternalPlatformCredential receiver in request.Receivers ?? new List<ExternalPlatformCredential>())
		{
			if (string.IsNullOrEmpty(receiver.PlatformUserId))
			{
				response.FailedReceivers.Add(new SendPlatformMessageResponse.ReceiverResult { Receiver = receiver, receiverStatus = SendPlatformMessageResponse.ReceiverResult.ReceiverStatus.NO_TARGET });
				continue;
			}
			List<PuzzlerMessage> inbox = Inbox(receiver.PlatformUserId);
			if (inbox.Any(m => m.Id.PlatformMessageId == message.Id.PlatformMessageId))
			{
				response.FailedReceivers.Add(new SendPlatformMessageResponse.ReceiverResult { Receiver = receiver, receiverStatus = SendPlatformMessageResponse.ReceiverResult.ReceiverStatus.DUPLICATED_MSG_ID });
				continue;
			}
			inbox.Add(PuzzlerMessage.Deserialize(message.ToBytes()));
		}
		Log(commandId, "player " + player.Id + " " + message.Id.Type + " to " + (request.Receivers ?? new List<ExternalPlatformCredential>()).Count + ", failed " + response.FailedReceivers.Count);
		response.Header = Header(Status.OK, request.Header);
		return response;
	}

	List<PuzzlerMessage> Inbox(string owner)
	{
		List<PuzzlerMessage> inbox;
		if (!_inboxes.TryGetValue(owner, out inbox))
			_inboxes[owner] = inbox = new List<PuzzlerMessage>();
		return inbox;
	}

	IProtoBuf AcceptMessages(AcceptPlatformMessageRequest request)
	{
		Player player = Find(request.Header);
		if (player == null)
		{
			Log(AcceptPlatformMessage, "INVALID_SESSION_ID");
			return new AcceptPlatformMessageResponse { Header = Header(Status.INVALID_SESSION_ID, request.Header) };
		}
		int accepted = 0;
		foreach (PuzzlerMessageIdentifier id in request.PlatformMessageIds ?? new List<PuzzlerMessageIdentifier>())
			foreach (string owner in new[] { player.SessionId, player.FacebookId })
			{
				List<PuzzlerMessage> inbox;
				if (owner == null || !_inboxes.TryGetValue(owner, out inbox))
					continue;
				// an accepted ask for a life answers the asker with a life from this player
				foreach (PuzzlerMessage ask in inbox.Where(m => m.Id.PlatformMessageId == id.PlatformMessageId && m.Id.Type == PuzzlerMessageType.ASK_FOR_LIFE && m.Sender != null).ToList())
					Inbox(ask.Sender.PlatformUserId).Add(new PuzzlerMessage { Id = new PuzzlerMessageIdentifier { PlatformMessageId = "life_for_" + ask.Id.PlatformMessageId, Type = PuzzlerMessageType.SEND_LIFE }, Sender = Credential(player), CreationTime = Now() });
				int removed = inbox.RemoveAll(m => m.Id.PlatformMessageId == id.PlatformMessageId);
				accepted += removed;
				if (removed > 0 && (id.Type == PuzzlerMessageType.SEND_LIFE || id.Type == PuzzlerMessageType.SEND_LIFE_DIRECTLY))
					player.Lives = Math.Min(player.Lives + 1, (uint)PuzzlerGameConstants.MAX_LIVES);
			}
		Log(AcceptPlatformMessage, "player " + player.Id + ": " + accepted + " accepted, lives " + player.Lives);
		return new AcceptPlatformMessageResponse { Header = Header(Status.OK, request.Header) };
	}

	IProtoBuf FetchPublicPlayerInfo(FetchPublicPlayerInfoRequest request)
	{
		Player player = Find(request.Header);
		List<PublicPlayerInfo> others = new List<PublicPlayerInfo>();
		if (player != null)
			foreach (string id in request.PlatformUserIds ?? new List<string>())
			{
				Player other;
				if (_facebookUsers.TryGetValue(id, out other))
					others.Add(new PublicPlayerInfo
					{
						Credentials = new ExternalPlatformCredential { Platform = request.Platform, PlatformUserId = id },
						LevelData = State(other).CompletedLevels,
					});
			}
		Log((int)CoreCommands.FETCH_PUBLIC_PLAYER_INFO, player != null ? (request.PlatformUserIds ?? new List<string>()).Count + " asked, " + others.Count + " known" : "INVALID_SESSION_ID");
		return new FetchPublicPlayerInfoResponse
		{
			Header = Header(player != null ? Status.OK : Status.INVALID_SESSION_ID, request.Header),
			PlayerData = new PublicPlayerInfoCollection { OtherPlayers = others },
			Platform = request.Platform,
		};
	}

	// a cross promotion running for every player; none unless set
	public bool XPromo;

	// the running private offers (the JSON list the client parses) every player gets; none unless set. The first time a
	// player gets them they are started for the player, after that running.
	public string RunningOffers = "[]";

	IProtoBuf GetRunningOffers(GetRunningOffersRequest request)
	{
		Player player = Find(request.Header);
		bool started = player != null && !player.OffersStarted && RunningOffers != "[]";
		if (started)
			player.OffersStarted = true;
		Log((int)CoreCommands.GET_RUNNING_OFFERS, player == null ? "INVALID_SESSION_ID" : "player " + player.Id + (RunningOffers == "[]" ? ": no offers" : (started ? ": started " : ": running ") + RunningOffers));
		return new GetRunningOffersResponse
		{
			Header = Header(player != null ? Status.OK : Status.INVALID_SESSION_ID, request.Header),
			StartedPrivateOffers = started ? RunningOffers : "[]",
			RunningPrivateOffers = started ? "[]" : RunningOffers,
			FinishedPrivateOffers = "[]",
		};
	}

	// the hard-currency packages and one package per shop item the running offers name: its "metaData" names the offer's
	// type and item (as the offer dialogs look the package up), its content is hard currency and hammers
	Newtonsoft.Json.Linq.JArray PackageList()
	{
		Newtonsoft.Json.Linq.JArray list = Newtonsoft.Json.Linq.JArray.Parse(PackageListJson);
		foreach (Newtonsoft.Json.Linq.JToken component in Newtonsoft.Json.Linq.JArray.Parse(RunningOffers).SelectTokens("[*].offerDescription.visualComponents[*]"))
		{
			string item = (string)component["shopItemName"];
			if (item != null)
				list.Add(Newtonsoft.Json.Linq.JObject.FromObject(new
				{
					packageName = item, basePackageName = item, bonusInPercent = 0, currency2 = 100, currency2_regular = 100,
					custom = new object[] { new { id = "metaData", data = new { type = (string)component["type"], item = item } },
						new { id = "hc", amount = 100, value = 1 }, new { id = "booster", amount = 3, value = PuzzlerGameConstants.UNLOCK_HAMMER_ID } },
				}));
		}
		return list;
	}

	// a payment that sets the player's hard currency, fetched by the client with GET_PAYMENT
	Payment HardCurrencyPayment(Player player, long hardCurrency)
	{
		return new Payment { PaymentType = "payment", Details = new List<PaymentDetail>(), CurrencyFlow = Flow(player, hardCurrency) };
	}

	// the payments not yet fetched: hard currency the server set for the player (SET_HARD_CURRENCY)
	IProtoBuf GetPayment(GetPaymentRequest request)
	{
		Player player = Find(request.Header);
		List<Payment> payments = new List<Payment>();
		if (player != null)
		{
			payments.AddRange(player.Payments);
			player.Payments.Clear();
		}
		Log((int)CoreCommands.GET_PAYMENT, player != null ? "player " + player.Id + ": " + payments.Count + " payments" : "INVALID_SESSION_ID");
		return new GetPaymentResponse
		{
			Header = Header(player != null ? Status.OK : Status.INVALID_SESSION_ID, request.Header),
			Payments = payments,
		};
	}

	IProtoBuf ResetData(ResetDataRequest request)
	{
		Player player = Find(request.Header);
		if (player != null)
		{
			player.HardCurrency = PuzzlerGameConstants.INITIAL_HC;
			player.Lives = (uint)PuzzlerGameConstants.MAX_LIVES;
			player.Boosters.Clear();
			player.Levels.Clear();
			player.Payments.Clear();
			if (request.DeleteEverything)
				_sessions.Remove(player.SessionId);
		}
		Log((int)CoreCommands.RESET_DATA, player != null ? "player " + player.Id + (request.DeleteEverything ? ": deleted" : ": reset") : "INVALID_SESSION_ID");
		return new ResetDataResponse { Header = Header(player != null ? Status.OK : Status.INVALID_SESSION_ID, request.Header) };
	}

	IProtoBuf SetHardCurrency(SetHardCurrencyRequest request)
	{
		Player player = Find(request.Header);
		Status status = player == null ? Status.INVALID_SESSION_ID : request.Amount < 0 ? Status.GENERAL_ERROR : Status.OK;
		if (status == Status.OK)
		{
			player.Payments.Add(HardCurrencyPayment(player, request.Amount));
		}
		Log((int)CoreCommands.SET_HARD_CURRENCY, "amount " + request.Amount + ": " + status);
		return new SetHardCurrencyResponse { Header = Header(status, request.Header) };
	}
}
