using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.com.elroria.Game.States.Signals;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata;
using UnityEngine;

/// <summary>
/// The game-server connection that ConnectToServerCommand starts: Init drops a connection still open
/// (a reconnect from the connection-lost dialog runs the command again), Start connects the network handler.
/// It also joins the network handler's results to the models and signals the app reads: the player's server
/// credentials, hard currency, lives (with the time their count started) and boosters, the responses of the
/// hard-currency purchases, friends' public info, running offers, x-promo, handler errors; after accepted messages
/// with lives it pulls the game state for the server's count; a failed or lost connection is retried after a few seconds.
/// </summary>
internal class NetworkDataModel : INetworkDataModel
{
    private const float ReconnectDelay = 5f;

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }
    [Inject]
    public IConnectionModel ConnectionModel { get; set; }
    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }
    [Inject]
    public IGameModeModel GameModeModel { get; set; }
    [Inject]
    public IFriendsModel FriendsModel { get; set; }
    [Inject]
    public XPromoModel XPromoModel { get; set; }
    [Inject]
    public ConnectToServerSignal ConnectToServerSignal { get; set; }
    [Inject]
    public UpdateHardCurrencySignal UpdateHardCurrencySignal { get; set; }
    [Inject]
    public GameStateModelUpdatedSignal GameStateModelUpdatedSignal { get; set; }
    [Inject]
    public BuyLivesResponseSignal BuyLivesResponseSignal { get; set; }
    [Inject]
    public BuyBundleResponseSignal BuyBundleResponseSignal { get; set; }
    [Inject]
    public PublicPlayerInfoUpdatedSignal PublicPlayerInfoUpdatedSignal { get; set; }
    [Inject]
    public SetOffersDataSignal SetOffersDataSignal { get; set; }
    [Inject]
    public TrackNetworkHandlerErrorSignal TrackNetworkHandlerErrorSignal { get; set; }
    [Inject]
    public TrackInvalidSessionIdSignal TrackInvalidSessionIdSignal { get; set; }
    [Inject]
    public ConnectFacebookSuccessSignal ConnectFacebookSuccessSignal { get; set; }

    private bool _reconnecting;

    [PostConstruct]
    public void Join()
    {
        NetworkHandler.Connected += () => GameModeModel.GameMode = EGameMode.Online;
        NetworkHandler.ConnectionFailed += OnConnectionFailed;
        NetworkHandler.AddPostprocessHandler((int)CoreCommands.LINK_PLATFORM, OnLinkPlatform);
        NetworkHandler.AddPostprocessHandler((int)CoreCommands.XPROMO_INFO, OnXPromoInfo);
        NetworkHandler.SyncGameData += OnSyncGameData;
        NetworkHandler.GameStateUpdated += OnGameStateUpdated;
        NetworkHandler.PaymentReceived += OnPaymentReceived;
        NetworkHandler.setBuyLivesResponseDataEventHandler += vo => BuyLivesResponseSignal.Dispatch(vo);
        NetworkHandler.setBuyBundleResponseDataEventHandler += status => BuyBundleResponseSignal.Dispatch(status);
        NetworkHandler.setBuyBoosterResponseDataEventHandler += OnBuyBoosterResponse;
        NetworkHandler.setOtherPlayersDataEventHandler += OnOtherPlayersData;
        NetworkHandler.setRunningOffersDataEventHandler += response => SetOffersDataSignal.Dispatch(response);
        NetworkHandler.setAcceptPlatformMessageResponseDataEventHandler += OnAcceptPlatformMessage;
        NetworkHandler.HandlerError += error => TrackNetworkHandlerErrorSignal.Dispatch(error);
        ConnectFacebookSuccessSignal.AddListener(OnFacebookConnected);
    }

    // Once Facebook is connected, the player links to the server under the Facebook account
    private void OnFacebookConnected()
    {
        NetworkHandler.Session.FacebookId = Facebook.Unity.AccessToken.CurrentAccessToken.UserId;
        NetworkHandler.Request(CoreCommands.LINK_PLATFORM);
    }

    public void Init()
    {
        _reconnecting = false;
        if (NetworkHandler.IsConnected)
        {
            GGLog.Log("Closing the open connection before connecting again", LogMessageType.NETWORK);
            NetworkHandler.Disconnect();
        }
    }

    public void Start()
    {
        GGLog.Log("Connecting to the game server", LogMessageType.NETWORK);
        NetworkHandler.Connect();
    }

    private void OnConnectionFailed()
    {
        GameModeModel.GameMode = EGameMode.Offline;
        if (!_reconnecting)
        {
            _reconnecting = true;
            CoroutineHelper.Start(Reconnect());
        }
    }

    private IEnumerator Reconnect()
    {
        GGLog.Log("No connection to the game server, reconnecting in " + ReconnectDelay + " s", LogMessageType.NETWORK);
        yield return new WaitForSeconds(ReconnectDelay);
        if (_reconnecting)
        {
            ConnectToServerSignal.Dispatch(ConnectionModel.Host, ConnectionModel.Port);
        }
    }

    private void OnLinkPlatform(NetworkAttachable attachment)
    {
        PlayerCredential credentials = attachment.TryGet<PlayerCredential>(NetworkAttachments.PelsaliaPlayerCredentials);
        if (credentials != null)
        {
            PlayerDataModel.PelsaliaPlayerCredentials = credentials;
            GGLog.Log("Player " + credentials.PlayerId + " on server " + credentials.ServerId, LogMessageType.NETWORK);
        }
        if (attachment.ContainsKey(NetworkAttachments.Error_InvalidSessionID))
        {
            TrackInvalidSessionIdSignal.Dispatch();
        }
    }

    private void OnXPromoInfo(NetworkAttachable attachment)
    {
        XPromoModel.IsActive = attachment.TryGet<bool>(NetworkAttachments.XPromoInfo);
    }

    private void OnSyncGameData(SyncGameDataResponse response)
    {
        SetHardCurrency((long)response.HardCurrency);
    }

    private void OnPaymentReceived(Payment payment)
    {
        if (payment.CurrencyFlow != null)
        {
            SetHardCurrency((long)payment.CurrencyFlow.Total);
        }
    }

    private void SetHardCurrency(long hardCurrency)
    {
        PlayerDataModel.hardcurrency = (int)hardCurrency;
        GGLog.Log("Hard currency: " + hardCurrency, LogMessageType.NETWORK);
        UpdateHardCurrencySignal.Dispatch();
        GameStateModelUpdatedSignal.Dispatch(GameStateModelUpdateEnum.HardCurrency);
    }

    private void OnGameStateUpdated(GameState gameState)
    {
        PlayerDataModel.lives = (int)gameState.Lives;
        PlayerDataModel.lastLife = gameState.LivesCounterStartTimestamp;
        SetBoosters(gameState.Boosters);
        GGLog.Log("Game state: lives " + gameState.Lives, LogMessageType.NETWORK);
        GameStateModelUpdatedSignal.Dispatch(GameStateModelUpdateEnum.GameState);
    }

    // AcceptPlatformMessageRequester's callback id: 100 for a friend-gate slot, plus one per accepted life
    private void OnAcceptPlatformMessage(int clientCallbackId)
    {
        if (clientCallbackId % 100 > 0)
        {
            NetworkHandler.Request(CoreCommands.PULL_GAME_STATE);
        }
    }

    private void OnBuyBoosterResponse(BuyBoosterResponseVo response)
    {
        if (response.Status == "success")
        {
            SetBoosters(response.Boosters);
            GameStateModelUpdatedSignal.Dispatch(GameStateModelUpdateEnum.Boosters);
        }
    }

    private void SetBoosters(List<Booster> boosters)
    {
        if (boosters == null || PlayerDataModel.Boosters == null)
        {
            return;
        }
        foreach (Booster booster in boosters)
        {
            BoosterData data = PlayerDataModel.Boosters[booster.BoosterId];
            if (data != null)
            {
                data.Count = (int)booster.Charges;
            }
        }
    }

    private void OnOtherPlayersData(List<PublicPlayerInfo> players)
    {
        FriendsModel.Friends = players;
        PublicPlayerInfoUpdatedSignal.Dispatch();
    }
}
