/*
 * Null-object implementation of INetworkHandler that does no network work. Queries report an
 * offline, disconnected client with a clean cache. Builders return freshly constructed default
 * protobuf objects, and every send, request, cache and setter method returns without acting. None
 * of the declared events is raised, so subscribers are never called; the only state kept is one
 * SessionModel and the LastPingTime value.
 */
using System;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;
using UnityEngine;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper;
using Com.Elroria.Echaplatformserver.Protobuf.Xmlversions;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;


internal sealed class NullNetworkHandler : INetworkHandler
{ 
	/// <summary>
	/// Created once per handler, so Session hands back this same instance on every read.
	/// </summary>
	private SessionModel _sessionModel = new SessionModel();

#region INetworkHandler implementation

	/// <summary>
	/// These events are declared only to satisfy the interface. Nothing in this class invokes them,
	/// so handlers that callers attach stay silent.
	/// </summary>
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
	public event SetBuyBoosterResponseDataEventHandler setBuyBoosterResponseDataEventHandler;
	public event SetUseBoosterResponseDataEventHandler setUseBoosterResponseDataEventHandler;
	public event LoadCachedMessageCenterEventHandler loadCachedMessageCenterEventHandler;
	public event OnClientServerConnectedEventHandler onClientServerConnectedEventHandler;
	public event SetMessageModelDataEventHandler setMessageModelDataEventHandler;
	public event SetAcceptPlatformMessageResponseDataEventHandler setAcceptPlatformMessageResponseDataEventHandler;
	public event Action<Payment> PaymentReceived;
	public event Action<string> HandlerError;

    /// <summary>
    /// The clientCallbackId is ignored, and each call returns a new header with default field
    /// values.
    /// </summary>
    public RequestHeader CreateRequestHeader(int clientCallbackId)
	{
		return new RequestHeader();
	}

	/// <summary>
	/// This and the other build methods return a new default-constructed object on every call, so
	/// callers never share an instance between calls.
	/// </summary>
	public ExternalPlatformCredential CreateCredentials()
	{
		ExternalPlatformCredential ExternalPlatformCredential_ = new ExternalPlatformCredential ();
		return ExternalPlatformCredential_;
	}

	/// <summary>
	/// Returns this handler itself so chained calls keep working, while IsConnected still reports
	/// false afterwards.
	/// </summary>
	public INetworkHandler Connect ()
	{
		return this;
	}

	public INetworkHandler Disconnect ()
	{
		return this;
	}

    public Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions BuildXmlVersions()
    {
        return new Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions();
	}

    public PlayerCredential BuildPlayerCredential()
	{
        return new PlayerCredential();
	}

    public void ClearCache()
    {

    }

    /// <summary>
    /// This is the only settable value here. Whatever a caller writes is kept and read back
    /// unchanged, since no code in this class updates it.
    /// </summary>
    public long LastPingTime { get; set; }

	/// <summary>
	/// Always true because ClearCache and CacheMessage store nothing.
	/// </summary>
	public bool IsCacheClean 
	{ 
		get 
		{
	    	return true; 
		} 
	}

	public bool IsConnected 
	{ 
		get 
		{
			return false; 
		} 
	}

	public ISessionModel Session 
	{ 
		get 
		{
			return _sessionModel; 
		} 
	}

	public void ResetData()
	{
            
	} 

	public void SendCachedMessages()
	{

	}

    /// <summary>
    /// The payload is dropped, so SendCachedMessages has nothing to send and IsCacheClean stays
    /// true.
    /// </summary>
    public void CacheMessage(int commandTypeInt, IProtoBuf payload) {

    }

    /// <summary>
    /// All SendMessage and Request overloads discard their arguments, so no message is built,
    /// queued or answered.
    /// </summary>
    public void SendMessage(int commandTypeInt, IProtoBuf payload)
	{

	}

    public void SendMessage(CoreCommands commandTypeInt, IProtoBuf payload)
    {

    }

    public void SendMessage(GameCommands commandTypeInt, IProtoBuf payload)
    {

    }

    public void Request(int commandID, NetworkAttachable package = null) {

    }

    public void Request(CoreCommands commandID, NetworkAttachable package = null)
    {

    }

    public void Request(GameCommands commandID, NetworkAttachable package = null)
    {

    }

	public void Request(NetworkSequence sequence)
	{

	}

	/// <summary>
	/// Handlers passed here are not stored, so they never run.
	/// </summary>
	public void AddPostprocessHandler(int commandID, NetworkMessagePostprocessHandler handler)
	{

	}

	public void RegisterMessageInSequences(int type)
	{

	}

	public void RegisterPayment(Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment payment)
	{

	}

	public void RegisterHandlerError(string error)
	{

	}
    /// <summary>
    /// Reports no internet, and IsConnected is also false, so code that checks either one sees an
    /// offline client.
    /// </summary>
    public bool IsInternetAvailable()
    {
        return false;
    }

    /// <summary>
    /// The incoming data is discarded here, and none of the matching events, such as
    /// GameStateUpdated or SyncGameData, fires.
    /// </summary>
    public void SetRemoteGameState(Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState remoteGameState)
	{

	}

	public void SetSyncGameData(SyncGameDataResponse response)
	{

	}

	public void SetOtherPlayersData(List<PublicPlayerInfo> playersData)
	{

	}

	public void SetRunningOffersData(Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers.GetRunningOffersResponse getRunningOffersResponse)
	{

	}

	public void SetBuyBundleResponseData(string status)
	{

	}

	public void SetBuyLivesResponseData(BuyLivesResponseVo buyLivesResponseVo)
	{

	}

	public void SetBuyBoosterResponseData(BuyBoosterResponseVo buyBoosterResponseVo)
	{

	}

	public void SetUseBoosterResponseData(UseBoosterResponseVo useBoosterResponseVo)
	{

	}

	public void OnClientServerConnected()
	{

	}

	public void LoadCachedMessageCenter()
	{

	}

	public void SetMessageModelData(List<PuzzlerMessage> messages)
	{

	}

	public void SetAcceptPlatformMessageResponseData(int clientCallbackId)
	{

	}

	public void SetPlayerTestCase(SplitrunTestScenarioNames name, string group)
	{

	}

	/// <summary>
	/// This per-frame hook does nothing, so calling it at any rate has no effect.
	/// </summary>
	public void Update()
	{

	}

	/// <summary>
	/// Returns the ANDROID value whatever platform the code runs on.
	/// </summary>
	public Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment BuildClientEnvironment ()
	{
		return ClientEnvironment.ANDROID;
	}
    #endregion
}
