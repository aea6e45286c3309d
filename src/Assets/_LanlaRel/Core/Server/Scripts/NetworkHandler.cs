using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;
using Core.Net;
using com.elroria.ggLog;
using System.Collections;
using System.Collections.Generic;
using System;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Xmlversions;
using Com.Elroria.Echaplatformserver.Protobuf.Autoregister;
using UnityEngine;
using Assets.ServerCom.Scripts.Network;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata;
using Assets.ServerCom.Scripts.Network.Requests.Game;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using Assets.ServerCom.Scripts.Network.ResponseHandlers;
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Acceptplatformmessage;
using UnityEngine.Analytics;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata;

internal class NetworkHandler : INetworkHandler
{
    protected CoreNetworkModule _module;
    protected ISocketService _service;
    protected ISessionModel _session;
    protected ICacheService _cacheService;
    /// <summary>
    /// Sequences queued by Request(NetworkSequence); Update advances, resets or removes them, and
    /// RegisterMessageInSequences marks their active message successful.
    /// </summary>
    protected List<NetworkSequence> _sequences;
    /// <summary>
    /// At most one postprocess callback per command id, run by OnMessageReceived after the
    /// handler's ProcessMessage with whatever attachable it returned.
    /// </summary>
    protected Dictionary<int, NetworkMessagePostprocessHandler> _messagePostprocess;

    protected bool _versionChecked;

    /// <summary>
    /// Last result of the reachability coroutine; false until the first check completes.
    /// </summary>
    protected bool _isInternetConnected;
    /// <summary>
    /// Set while a reachability check and its five-second wait run, so Update does not start
    /// another check in that time.
    /// </summary>
    protected bool _checkingInternetConnection;
    /// <summary>
    /// Source of default ClientCallbackId values in CreateRequestHeader; advanced on every header
    /// built.
    /// </summary>
    protected int _callbackIdCount;

    public string Host { get; private set; }

    public int Port { get; private set; }

    public GenericFactory<int> RequestFactory { get; private set; }

    public GenericFactory<int> HandlerFactory { get; private set; }

    public ISocketService SocketService { get { return _service; } }

    public ISessionModel Session { get { return _session; } }

    public ICacheService CacheService { get { return _cacheService; } }

    public int CallbackIdCount { get { return _callbackIdCount; } }

    public long LastPingTime { get; set; }

    public event NetworkEventHandler Connected;
    public event NetworkEventHandler ConnectionFailed;
    public event NetworkMessageEventHandler MessageReceived;
    public event UpdateGameStateEventHandler GameStateUpdated;
    public event SyncGameDataEventHandler SyncGameData;
    public event UpdatePlayerTestCaseEventHandler PlayerTestCaseUpdated;
    public event NetworkEventHandler ResetedData;
    public event SetOtherPlayersDataEventHandler setOtherPlayersDataEventHandler;
    public event SetRunningOffersDataEventHandler setRunningOffersDataEventHandler;
    public event SetBuyBundleResponseDataEventHandler setBuyBundleResponseDataEventHandler;
    public event SetBuyLivesResponseDataEventHandler setBuyLivesResponseDataEventHandler;
    public event Action<Payment> PaymentReceived;
    public event SetBuyBoosterResponseDataEventHandler setBuyBoosterResponseDataEventHandler;
    public event SetUseBoosterResponseDataEventHandler setUseBoosterResponseDataEventHandler;
    public event OnClientServerConnectedEventHandler onClientServerConnectedEventHandler;
    public event LoadCachedMessageCenterEventHandler loadCachedMessageCenterEventHandler;
    public event SetMessageModelDataEventHandler setMessageModelDataEventHandler;
    public event SetAcceptPlatformMessageResponseDataEventHandler setAcceptPlatformMessageResponseDataEventHandler;

    public event Action<string> HandlerError;


    /// <summary>
    /// Filled by injection after construction; OnConnectSuccess, BuildPlayerCredential and
    /// CreateRequestHeader read these, so they must be set before a connection succeeds or a
    /// request header is built.
    /// </summary>
    [Inject]
    public TrackConnectionSignal TrackConnectionSignal { get; set; }
    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }
    [Inject]
    public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    /// <summary>
    /// Installs the network module and registers a requester type and a response handler type for
    /// every supported command id; socket wiring waits for OnModuleReady.
    /// </summary>
    public NetworkHandler(string host, int port)
    {
        ConnectionSettings.Reachability = new UnityInternetReachabilityProvider();
        _module = Core.Modularity.InstallModule<CoreNetworkModule>();

        // OnModuleReady replaces this with the module's ISocketService, and only that service gets
        // the connect and message subscriptions; calls made before then go to this object.
        _service = new MockupSocketService();
        _session = new SessionModel();
        _cacheService = new CacheService();
        _sequences = new List<NetworkSequence>();
        _messagePostprocess = new Dictionary<int, NetworkMessagePostprocessHandler>();

        Host = host;
        Port = port;

        RequestFactory = new NetworkRequestFactory();
        HandlerFactory = new NetworkHandlerFactory();

        // Every id registered here also has a HandlerFactory entry below so its reply can be
        // decoded; reply ids with no entry fall back to NullNetworkMessageHandler.
        RequestFactory.RegisterProductType(CoreCommands.AUTOREGISTER, typeof(AutoRegisterRequester));
        RequestFactory.RegisterProductType(CoreCommands.VERSION_CHECK, typeof(VerifyVersionRequester));
        RequestFactory.RegisterProductType(CoreCommands.LINK_PLATFORM, typeof(LinkPlatformRequester));
        RequestFactory.RegisterProductType(CoreCommands.OFFLINE_BATCH, typeof(OfflineBatchRequester));
        RequestFactory.RegisterProductType(CoreCommands.PULL_GAMESTATE, typeof(PullGameStateRequester));
        RequestFactory.RegisterProductType(CoreCommands.RESET_DATA, typeof(ResetDataRequester));
        RequestFactory.RegisterProductType(CoreCommands.REQUEST_PLAYER_TEST_CASE, typeof(PlayerTestCaseRequester));
        RequestFactory.RegisterProductType(CoreCommands.MOBILE_PAY_REQUEST_PACKAGE, typeof(MobilePaymentPackageRequester));
        RequestFactory.RegisterProductType(CoreCommands.GET_PAYMENT, typeof(GetPaymentRequester));

        RequestFactory.RegisterProductType(CoreCommands.PINGREQUEST, typeof(PingRequester));
        RequestFactory.RegisterProductType(CoreCommands.FETCH_PUBLIC_PLAYER_INFO, typeof(FetchPublicPlayerInfoRequester));
        RequestFactory.RegisterProductType(CoreCommands.GET_MESSAGES, typeof(GetMessagesRequester));
        // The accept-message command uses the requester's own static id rather than a CoreCommands
        // value, and the same id is used for its handler below.
        RequestFactory.RegisterProductType(AcceptPlatformMessageRequester.CommandId, typeof(AcceptPlatformMessageRequester));

        RequestFactory.RegisterProductType(CoreCommands.SEND_PLATFORM_MESSAGES, typeof(SendPlatformMessagesRequester));
        RequestFactory.RegisterProductType(CoreCommands.GET_XPROMO_DATA, typeof(XPromoInfoRequester));
        RequestFactory.RegisterProductType(CoreCommands.SET_HARD_CURRENCY, typeof(SetHardCurrencyRequester));

        RequestFactory.RegisterProductType(GameCommands.START_LEVEL, typeof(StartLevelRequester));
        RequestFactory.RegisterProductType(GameCommands.FINISH_LEVEL, typeof(FinishLevelRequester));
        RequestFactory.RegisterProductType(GameCommands.BUY_BUNDLE, typeof(BuyBundleRequester));
        RequestFactory.RegisterProductType(GameCommands.SYNC_GAME_DATA, typeof(SyncGameDataRequester));
        RequestFactory.RegisterProductType(GameCommands.BUY_LIVES, typeof(BuyLivesRequester));
        RequestFactory.RegisterProductType(GameCommands.BUY_BOOSTER, typeof(BuyBoosterRequester));
        RequestFactory.RegisterProductType(GameCommands.USE_BOOSTER, typeof(UseBoosterRequester));
        RequestFactory.RegisterProductType(CoreCommands.GET_RUNNING_OFFERS, typeof(GetRunningOffersRequester));

        HandlerFactory.RegisterProductType(CoreCommands.AUTOREGISTER, typeof(AutoregisterResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.VERSION_CHECK, typeof(VersionCheckResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.LINK_PLATFORM, typeof(LinkPlatformResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.OFFLINE_BATCH, typeof(OfflineBatchReponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.PULL_GAMESTATE, typeof(PullGameStateResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.RESET_DATA, typeof(ResetDataResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.REQUEST_PLAYER_TEST_CASE, typeof(PlayerTestCaseResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.MOBILE_PAY_REQUEST_PACKAGE, typeof(MobilePaymentPackageResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.GET_PAYMENT, typeof(GetPaymentResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.PINGREQUEST, typeof(PingResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.FETCH_PUBLIC_PLAYER_INFO, typeof(FetchPublicPlayerInfoResponsHandler));
        HandlerFactory.RegisterProductType(CoreCommands.GET_MESSAGES, typeof(GetMessagesResponseHandler));
        HandlerFactory.RegisterProductType(AcceptPlatformMessageRequester.CommandId, typeof(AcceptPlatformMessageResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.SEND_PLATFORM_MESSAGES, typeof(SendPlatformMessagesResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.GET_XPROMO_DATA, typeof(XPromoInfoResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.SET_HARD_CURRENCY, typeof(SetHardCurrencyResponseHandler));
        // START_LEVEL replies go to GenericResponseHandler rather than a handler of their own.
        HandlerFactory.RegisterProductType(GameCommands.START_LEVEL, typeof(GenericResponseHandler));
        HandlerFactory.RegisterProductType(GameCommands.FINISH_LEVEL, typeof(FinishLevelResponseHandler));
        HandlerFactory.RegisterProductType(GameCommands.BUY_BUNDLE, typeof(BuyBundleResponsHandler));
        HandlerFactory.RegisterProductType(GameCommands.SYNC_GAME_DATA, typeof(SyncGameDataResponsHandler));
        HandlerFactory.RegisterProductType(GameCommands.BUY_LIVES, typeof(BuyLivesResponseHandler));
        HandlerFactory.RegisterProductType(GameCommands.BUY_BOOSTER, typeof(BuyBoosterResponseHandler));
        HandlerFactory.RegisterProductType(GameCommands.USE_BOOSTER, typeof(UseBoosterResponseHandler));
        HandlerFactory.RegisterProductType(CoreCommands.GET_RUNNING_OFFERS, typeof(GetRunningOffersResponseHandler));

        // Socket events are subscribed only once the module system reports ready.
        Core.Modularity.AddOnReadyCallback(OnModuleReady);
    }



    /// <summary>
    /// Identifies the player by Facebook id when the session has one, otherwise by the session id
    /// with platform NONE.
    /// </summary>
    public ExternalPlatformCredential CreateCredentials()
    {
        ExternalPlatformCredential credentials = new ExternalPlatformCredential();

        if (string.IsNullOrEmpty(Session.FacebookId))
        {
            credentials.Platform = ExternalPlatform.NONE;
            credentials.PlatformUserId = _session.SessionId;
        }
        else
        {
            credentials.Platform = ExternalPlatform.FACEBOOK;
            credentials.PlatformUserId = _session.FacebookId;
        }

        return credentials;
    }

    public XmlVersions BuildXmlVersions()
    {
        XmlVersions xmlVersions = new XmlVersions
        {
            LevelMapVersion = BuildConstants.LevelMapVersion,
            MonetizationVersion = BuildConstants.MonetizationVersion,
        };
        return xmlVersions;
    }

    /// <summary>
    /// Reads the injected PlayerDataModel; called for every request header.
    /// </summary>
    public PlayerCredential BuildPlayerCredential()
    {
        PlayerCredential credential = new PlayerCredential
        {
            PlayerId = this.PlayerDataModel.PelsaliaPlayerCredentials.PlayerId,
            ServerId = this.PlayerDataModel.PelsaliaPlayerCredentials.ServerId
        };
        return credential;
    }

    /// <summary>
    /// Builds the common header for a request. -1 means no explicit id, so the running counter
    /// supplies ClientCallbackId. Any other value, including 0, is used as given, as
    /// AcceptPlatformMessageRequester does to encode message kinds.
    /// </summary>
    public RequestHeader CreateRequestHeader(int callbackId = -1)
    {
        RequestHeader header = new RequestHeader();
        header.SessionId = _session.SessionId;
        header.Timestamp = TimeStampUtil.GetCurrentTime();
        header.ClientEnvironment = BuildClientEnvironment();
        header.PlayerCredentials = BuildPlayerCredential();
        header.XmlVersions = BuildXmlVersions();
        if (callbackId != -1)
        {
            header.ClientCallbackId = callbackId;
        }
        else
        {
            header.ClientCallbackId = CallbackIdCount;
            _callbackIdCount++;
        }

        // The device type is sent twice: as its numeric value in text form and as an int.
        header.DeviceId = ((int)this.TrackingSharedDataModel.DeviceType).ToString();
        header.TrackingDeviceId = (int)this.TrackingSharedDataModel.DeviceType;

        _callbackIdCount++;
        return header;
    }

    public void ClearCache()
    {
        this.CacheService.ClearCache();
    }

    /// <summary>
    /// True when the cache service reports no stored offline messages.
    /// </summary>
    public bool IsCacheClean
    {
        get
        {
            return !_cacheService.ContainsCachedData();
        }
    }

    public INetworkHandler Init()
    {
        return this;
    }

    /// <summary>
    /// Only starts the connection; success or failure arrives through the socket events wired in
    /// OnModuleReady.
    /// </summary>
    public INetworkHandler Connect()
    {
        _service.Connect(Host, Port);
        return this;
    }

    public INetworkHandler Disconnect()
    {
        _service.Disconnect();
        return this;
    }

    /// <summary>
    /// Gates every send; SendMessage drops messages while this is false.
    /// </summary>
    public bool IsConnected
    {
        get
        {
            return _service.status == NetworkStatus.CONNECTED;
        }
    }

    /// <summary>
    /// Runs once the module system is ready. It swaps in the module's socket service, subscribes to
    /// its events and starts the first reachability check.
    /// </summary>
    protected void OnModuleReady()
    {
        _service = Core.Modularity.GetService<ISocketService>();
        _service.OnConnectedHandler += OnConnectSuccess;
        _service.OnConnectionFailedHandler += OnConnectFail;
        // A lost connection is reported through the same path as a failed connect, as a
        // SOCKET_ERROR.
        _service.OnConnectionLostHandler += () => OnConnectFail(new ConnectionError(SocketConnectionErrors.SOCKET_ERROR, "Connection lost"));
        _service.OnMessageReceivedHandler += OnMessageReceived;


        TestConnection();
    }

    /// <summary>
    /// Connect listeners and tracking run first. Pending offline messages are then sent before
    /// VERSION_CHECK, and the public Connected event fires last, after both requests were issued.
    /// </summary>
    protected void OnConnectSuccess()
    {
        OnClientServerConnected();
        GGLog.Log("Connected!", LogMessageType.NETWORK);
        TrackConnectionSignal.Dispatch();

        GGLog.Log("Stored session id present: " + !string.IsNullOrEmpty(_session.SessionId), LogMessageType.NETWORK);

        GGLog.Log("Offline Batch Clean = " + IsCacheClean, LogMessageType.NETWORK);
        // Cached messages are replayed only for a known session; with no session id or an empty
        // cache this step is skipped.
        if (!string.IsNullOrEmpty(_session.SessionId) && !IsCacheClean)
        {
            GGLog.Log("Send Cache Messages", LogMessageType.NETWORK);
            SendCachedMessages();
        }

        GGLog.Log("Verify Version", LogMessageType.NETWORK);
        Request(CoreCommands.VERSION_CHECK);


        if (Connected != null)
            Connected();
    }

    /// <summary>
    /// Logs the error text and raises ConnectionFailed; the error object itself is not passed to
    /// listeners.
    /// </summary>
    protected void OnConnectFail(ConnectionError error)
    {
        GGLog.LogError(error.message, LogMessageType.NETWORK);

        if (ConnectionFailed != null)
            ConnectionFailed();
    }

    /// <summary>
    /// Ids that are not CoreCommands values are printed as GameCommands. An id in neither enum
    /// prints as its number, which is how enum formatting shows undefined values.
    /// </summary>
    public void LogMessageName(int type)
    {
        if (Enum.IsDefined(typeof(CoreCommands), type))
        {
            CoreCommands coreCommand = (CoreCommands)type;
            GGLog.Log("NETWORK Message: " + coreCommand, LogMessageType.NETWORK);
        }
        else
        {
            GameCommands gameCommand = (GameCommands)type;
            GGLog.Log("NETWORK Message: " + gameCommand, LogMessageType.NETWORK);
        }
    }

    /// <summary>
    /// Dispatches one incoming command. The handler type registered for its id is built with this
    /// object, the id and the raw payload; its constructor decodes the payload and marks matching
    /// sequences. MessageReceived listeners see the handler before it processes, and then any
    /// postprocess callback for the id gets the handler's result.
    /// </summary>
    protected void OnMessageReceived(BinaryServerCommand msg)
    {
        int id = msg.CommandID;

        LogMessageName(id);
        
        // Ids with no registered handler get a NullNetworkMessageHandler so the steps below still
        // run.
        INetworkMessageHandler handler = HandlerFactory.GetProduct<INetworkMessageHandler>(id, new object[] { this, id, msg.Payload }) ?? new NullNetworkMessageHandler();

        if (MessageReceived != null)
            MessageReceived(id, handler);

        NetworkAttachable attachable = null;

        if (handler != null)
            attachable = handler.ProcessMessage();

        // The postprocess callback runs even when ProcessMessage returned null, so it must accept
        // a null attachable.
        if (_messagePostprocess.ContainsKey(id))
            _messagePostprocess[id].Invoke(attachable);
    }

    /// <summary>
    /// Replaces any callback already registered for the same id.
    /// </summary>
    public void AddPostprocessHandler(int commandID, NetworkMessagePostprocessHandler handler)
    {
        _messagePostprocess[commandID] = handler;
    }

    /// <summary>
    /// Called from NetworkMessageHandler's constructor. It marks every queued sequence whose
    /// current message has this command as successful, so one reply can satisfy several sequences.
    /// </summary>
    public void RegisterMessageInSequences(int type)
    {
        foreach (NetworkSequence sequence in _sequences)
        {
            if (sequence.ActiveMessage != null && sequence.ActiveMessage.Command == type)
                sequence.ActiveMessage.Successful = true;
        }
    }

    public void SetRemoteGameState(GameState remoteGameState)
    {
        if (GameStateUpdated != null)
            GameStateUpdated(remoteGameState);
    }

    public void SetSyncGameData(SyncGameDataResponse response)
    {
        if (SyncGameData != null)
            SyncGameData(response);
    }

    public void LoadCachedMessageCenter()
    {
        if (loadCachedMessageCenterEventHandler != null)
        {
            loadCachedMessageCenterEventHandler();
        }
    }

    public void SetOtherPlayersData(List<Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfo> playersData)
    {
        if (setOtherPlayersDataEventHandler != null)
        {
            setOtherPlayersDataEventHandler(playersData);
        }
    }

    public void SetRunningOffersData(GetRunningOffersResponse getRunningOffersResponse)
    {
        if (setRunningOffersDataEventHandler != null)
        {
            setRunningOffersDataEventHandler(getRunningOffersResponse);
        }
    }

    /// <summary>
    /// A SYNC_GAME_DATA request is issued after listeners see the purchase result, and even when
    /// there are none, so local data is refreshed from the server; the lives and booster results
    /// below do the same.
    /// </summary>
    public void SetBuyBundleResponseData(string status)
    {
        if (setBuyBundleResponseDataEventHandler != null)
        {
            setBuyBundleResponseDataEventHandler(status);
        }

        Request(GameCommands.SYNC_GAME_DATA);
    }

    public void SetBuyLivesResponseData(BuyLivesResponseVo buyLivesResponseVo)
    {
        if (setBuyLivesResponseDataEventHandler != null)
        {
            setBuyLivesResponseDataEventHandler(buyLivesResponseVo);
        }

        Request(GameCommands.SYNC_GAME_DATA);
    }

    public void SetBuyBoosterResponseData(BuyBoosterResponseVo buyBoosterResponseVo)
    {
        if (setBuyBoosterResponseDataEventHandler != null)
        {
            setBuyBoosterResponseDataEventHandler(buyBoosterResponseVo);
        }

        Request(GameCommands.SYNC_GAME_DATA);
    }

    public void SetUseBoosterResponseData(UseBoosterResponseVo useBoosterResponseVo)
    {
        if (setUseBoosterResponseDataEventHandler != null)
        {
            setUseBoosterResponseDataEventHandler(useBoosterResponseVo);
        }

        Request(GameCommands.SYNC_GAME_DATA);
    }

    public void OnClientServerConnected()
    {
        if (onClientServerConnectedEventHandler != null)
        {
            onClientServerConnectedEventHandler();
        }
    }

    public void SetMessageModelData(List<PuzzlerMessage> messages)
    {
        if (setMessageModelDataEventHandler != null)
        {
            setMessageModelDataEventHandler(messages);
        }
    }

    public void SetAcceptPlatformMessageResponseData(int clientCallbackId)
    {
        if (setAcceptPlatformMessageResponseDataEventHandler != null)
        {
            setAcceptPlatformMessageResponseDataEventHandler(clientCallbackId);
        }
    }

    public void SetPlayerTestCase(SplitrunTestScenarioNames name, string group)
    {
        if (PlayerTestCaseUpdated != null)
            PlayerTestCaseUpdated(name, group);
    }

    public void RegisterPayment(Payment payment)
    {
        if (PaymentReceived != null)
            PaymentReceived(payment);
    }

    public void RegisterHandlerError(string error)
    {
        if (HandlerError != null)
            HandlerError(error);
    }

    public ClientEnvironment BuildClientEnvironment()
    {
        ClientEnvironment clientEnv = ClientEnvironment.FACEBOOK_STANDALONE;
        clientEnv = ClientEnvironment.ANDROID;
        return clientEnv;
    }

    /// <summary>
    /// Sends all cached commands as one OFFLINE_BATCH, but only when connected with a session id;
    /// otherwise nothing is sent and the cache is left as it is.
    /// </summary>
    public void SendCachedMessages()
    {
        if (IsConnected && System.String.IsNullOrEmpty(Session.SessionId) == false)
        {
            NetworkAttachable attachable = new NetworkAttachable();
            attachable.Add(NetworkAttachments.OfflineCommands, CacheService.ReadCacheMessage());

            Request(CoreCommands.OFFLINE_BATCH, attachable);
        }
    }

    

    public void SendMessage(GameCommands commandID, SilentOrbit.ProtocolBuffers.IProtoBuf payload)
    {
        SendMessage((int)commandID, payload);
    }

    public void SendMessage(CoreCommands commandID, SilentOrbit.ProtocolBuffers.IProtoBuf payload)
    {
        SendMessage((int)commandID, payload);
    }

    /// <summary>
    /// Stores the serialized payload under its command id, then tries to flush at once. When
    /// offline or without a session, the message stays in the cache until a later successful
    /// connect.
    /// </summary>
    public void CacheMessage(int commandTypeInt, SilentOrbit.ProtocolBuffers.IProtoBuf payload)
    {
        CacheService.CacheServerMessage(commandTypeInt, payload.ToBytes());
        SendCachedMessages();
    }

    /// <summary>
    /// Serializes and sends immediately when connected. When not, the message is only logged and
    /// dropped, not cached; CacheMessage is the path that keeps a message for later.
    /// </summary>
    public void SendMessage(int commandTypeInt, SilentOrbit.ProtocolBuffers.IProtoBuf payload)
    {
        if (IsConnected)
        {
            SocketService.Send(new Core.Net.BinaryServerCommand(commandTypeInt, payload.ToBytes()));
        }
        else
        {
            GGLog.LogWarning(" message not sent, socket is not connected: : " + commandTypeInt, LogMessageType.NETWORK);
        }
    }

    public void Request(GameCommands commandID, NetworkAttachable package = null)
    {
        Request((int)commandID, package);
    }

    public void Request(CoreCommands commandID, NetworkAttachable package = null)
    {
        Request((int)commandID, package);
    }

    /// <summary>
    /// Looks up the requester registered for the id and lets it build and send the message. Any
    /// attachments it needs travel in the package, such as the friend ids
    /// FetchPublicPlayerInfoRequester requires.
    /// </summary>
    public void Request(int commandID, NetworkAttachable package = null)
    {
        RequestFactory.GetProduct<INetworkRequester>(commandID).Request(this, package);
    }

    /// <summary>
    /// Only queues the sequence; later Update calls drive it.
    /// </summary>
    public void Request(NetworkSequence sequence)
    {
        _sequences.Add(sequence);
    }

    /// <summary>
    /// Each call restarts the reachability check if none is running, then advances the queued
    /// sequences.
    /// </summary>
    public void Update()
    {
        if (!_checkingInternetConnection)
        {
            GGLog.Log("Test connection", LogMessageType.NETWORK);
            TestConnection();
        }

        // Iterates over a copy because finished sequences are removed from the list inside the
        // loop.
        foreach (NetworkSequence sequence in _sequences.ToArray())
        {
            if (sequence.Finalized || sequence.Failed)
            {
                // A persistent sequence that ended without success is reset to try again instead
                // of being dropped; all others are removed once finalized or failed.
                if (sequence.Persistant && !sequence.Succeed)
                {
                    sequence.Reset();
                }
                else
                {
                    GGLog.Log("Removing sequence", LogMessageType.NETWORK);
                    _sequences.Remove(sequence);
                }
            }
            else
                sequence.Update(this);
        }
    }

    public void ResetData()
    {
        if (ResetedData != null)
            ResetedData();
    }

    /// <summary>
    /// Requests a web page and reports true when it loads without error. The flag then stays set
    /// for five more seconds, which keeps Update from starting another check during that time.
    /// </summary>
    private IEnumerator checkInternetConnection(Action<bool> action)
    {
        if (_checkingInternetConnection)
        {
            yield return null;
        }
        _checkingInternetConnection = true;

        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            GGLog.Log("Internet cnx error " + www.error.ToString(), LogMessageType.NETWORK);
            action(false);
        }
        else
        {
            GGLog.Log("Internet working :)", LogMessageType.NETWORK);
            action(true);
        }
        yield return new WaitForSeconds(5f);
        _checkingInternetConnection = false;
    }

    /// <summary>
    /// Starts a check and stores its outcome for IsInternetAvailable.
    /// </summary>
    private void TestConnection()
    {
        CoroutineHelper.Start(checkInternetConnection((bool isConnected) =>
        {
            _isInternetConnected = isConnected;
        }));
    }

    /// <summary>
    /// Returns the most recent check result, not a live test.
    /// </summary>
    public bool IsInternetAvailable()
    {
        return _isInternetConnected;
    }
}
