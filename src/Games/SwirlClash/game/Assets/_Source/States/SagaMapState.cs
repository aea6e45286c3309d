/*
 * Runs the saga map. Enter and Resume both time an asynchronous load of the SagaMap scene, and
 * OnSceneLoaded injects the map context, fires Facebook and server sync requests, logs the load
 * time and starts two coroutines. One polls every five seconds for in-game Facebook friends and,
 * once they are known, requests their public player info and may open a send-lives or invite
 * dialog; the other runs queued map actions one per frame while no window is on top. Suspend and
 * Exit stop both coroutines through the stored enumerators and unload the scene, and Exit also
 * ends profiling.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;


using Com.ElroRia.CasualUI;

using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

using strange.extensions.signal.impl;

using UnityEngine;
using UnityEngine.Events;

using Debug = UnityEngine.Debug;


internal class SagaMapState : InjectableState
{
    private Stopwatch _loadingTime;
    /// <summary>
    /// Loop condition of FetchPlayerFriends; set true before the coroutine starts and cleared by
    /// Suspend, Exit and SendGetOtherPlayerInfoRequest.
    /// </summary>
    private bool _fetchingFriends;
    /// <summary>
    /// Counts polling passes, including passes skipped for no internet or no Facebook login;
    /// nothing in this class resets it, so the limit of 12 applies across every scene load of one
    /// instance.
    /// </summary>
    private int _allowFetchTrial;
    // Coroutines
    private IEnumerator _fetchPlayerCoroutine;
    /// <summary>
    /// Both enumerators are kept so Suspend and Exit can stop the exact coroutines that
    /// OnSceneLoaded started.
    /// </summary>
    private IEnumerator _actionsQueueCoroutine;

    public SagaMapState(StackStateMachine<GameStates> stateMachine) : base(GameStates.SagaMap, stateMachine)
    {
    }

    [Inject] public TrackFirstInstanceSignal TrackFirstInstanceSignal { get; set; }
    [Inject] public TrackMapLoadingSignal TrackMapLoadingSignal { get; set; }

    // Fb user info request
    [Inject] public IFacebookUserModel FacebookUserModel { get; set; }
    [Inject] public FbUserInformationRequestSignal FbUserInformationRequestSignal { get; set; }

    [Inject] public INetworkHandler NetworkHandler { get; set; }
    [Inject] public FBFriendsCollectionRequestSignal FbFriendsCollectionRequestSignal { get; set; }
    [Inject] public LevelMapQueue LevelMapQueue { get; set; }
    [Inject] public IShopHandler ShopHandler { get; set; }
    [Inject] public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject] public FBInviteFriendRequestSignal FBInviteFriendRequestSignal { get; set; }
    [Inject] public ProfilingStartSignal ProfilingStartSignal { get; set; }
    [Inject] public ProfilingEndSignal ProfilingEndSignal { get; set; }

    public override void Enter()
    {
        _loadingTime = Stopwatch.StartNew();
        SceneLoader.GetInstance().LoadSceneAsync("SagaMap", OnSceneLoaded);
    }

    /// <summary>
    /// Identical to Enter: Suspend unloads the scene, so returning to the map reloads it and runs
    /// OnSceneLoaded again.
    /// </summary>
    public override void Resume()
    {
        _loadingTime = Stopwatch.StartNew();
        SceneLoader.GetInstance().LoadSceneAsync("SagaMap", OnSceneLoaded);
    }

    /// <summary>
    /// Clears _fetchingFriends as well as stopping the coroutines; the null checks cover a suspend
    /// before any scene load has finished.
    /// </summary>
    public override void Suspend()
    {
        _fetchingFriends = false;
        if (_fetchPlayerCoroutine != null)
        {
            CoroutineHelper.Stop(_fetchPlayerCoroutine);
        }

        if (_actionsQueueCoroutine != null)
        {
            CoroutineHelper.Stop(_actionsQueueCoroutine);
        }
        SceneLoader.GetInstance().UnloadScene("SagaMap");
    }

    /// <summary>
    /// Same teardown as Suspend plus ProfilingEndSignal, which pairs with the start dispatched in
    /// OnSceneLoaded.
    /// </summary>
    public override void Exit()
    {
        ProfilingEndSignal.Dispatch();

        _fetchingFriends = false;
        if (_fetchPlayerCoroutine != null)
        {
            CoroutineHelper.Stop(_fetchPlayerCoroutine);
        }

        if (_actionsQueueCoroutine != null)
        {
            CoroutineHelper.Stop(_actionsQueueCoroutine);
        }

        SceneLoader.GetInstance().UnloadScene("SagaMap");
    }

    public void OnSceneLoaded()
    {
        Inject<SagaMapContext>();
        
        ProfilingStartSignal.Dispatch();
        // Assigns Camera.main as the canvas camera, skipping this when the UI manager or its
        // canvas is missing.
        if (CasualUIManager.Instance != null && CasualUIManager.Instance.Canvas != null)
        {
            CasualUIManager.Instance.Canvas.worldCamera = Camera.main;
        }
        FbUserInformationRequestSignal.Dispatch();

        NetworkHandler.Request(GameCommands.SYNC_GAME_DATA);
        NetworkHandler.Request(CoreCommands.PULL_GAME_STATE);

        // Running offers are requested only when the shop has at least one payment package; a null
        // or empty array skips the request.
        if (ShopHandler.PaymentPackages != null && ShopHandler.PaymentPackages.Length > 0)
        {
            NetworkHandler.Request(CoreCommands.GET_RUNNING_OFFERS);
        }

        _loadingTime.Stop();
        com.elroria.ggLog.GGLog.Log("[MAP LOADING] " + _loadingTime.ElapsedMilliseconds + "ms", com.elroria.ggLog.LogMessageType.TRACKING);
        TrackMapLoadingSignal.Dispatch(_loadingTime.ElapsedMilliseconds);
        TrackFirstInstanceSignal.Dispatch("SCENE_MAP_END_LOADING");

        // Must be true before the coroutine starts, since FetchPlayerFriends exits at once when it
        // is false.
        _fetchingFriends = true;
        _fetchPlayerCoroutine = FetchPlayerFriends();
        CoroutineHelper.Start(_fetchPlayerCoroutine);
        _actionsQueueCoroutine = InvokeActionQueue();
        CoroutineHelper.Start(_actionsQueueCoroutine);
    }

    /// <summary>
    /// Each pass counts a trial and ends with a five second wait. Without internet or a Facebook
    /// login it only waits; without cached in-game friends it asks for them, and on a later pass
    /// with friends present SendGetOtherPlayerInfoRequest clears _fetchingFriends. For example,
    /// logged in with no cached friends: pass 1 requests the friend list, pass 2 finds it and sends
    /// the info request, and the loop stops after that pass's wait.
    /// </summary>
    private IEnumerator FetchPlayerFriends()
    {
        while (_fetchingFriends)
        {
            if (_allowFetchTrial == 12)
            {
                yield break; //1 minute
            }
            _allowFetchTrial++;
            if (!NetworkHandler.IsInternetAvailable())
            {
                yield return new WaitForSeconds(5f);
                continue;
            }

            if (!Facebook.Unity.FB.IsLoggedIn)
            {
                yield return new WaitForSeconds(5f);
                continue;
            }

            if (FacebookUserModel.IngameFriends == null)
            {
                FbFriendsCollectionRequestSignal.Dispatch(FriendCollectionType.Ingame);
            }
            else
            {
                SendGetOtherPlayerInfoRequest();
            }
            yield return new WaitForSeconds(5f);
        }
    }

    /// <summary>
    /// Runs queued actions front to back, at most one per frame and only while no window is on top,
    /// so an action that opens a window holds back the next until that window closes. Each action
    /// is invoked before it is removed. The coroutine ends once the queue is empty; actions queued
    /// later wait for the next scene load.
    /// </summary>
    private IEnumerator InvokeActionQueue()
    {
        while (LevelMapQueue.Actions.Count > 0)
        {
            if (CasualUIManager.Instance.WindowOnTop == null)
            {
                LevelMapQueue.Actions[0].Invoke();
                LevelMapQueue.Actions.RemoveAt(0);
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Sends the cached friend ids, then stops the polling loop whatever happens next. The dialog
    /// is skipped, but still marked as shown, when it was already displayed, no friends are cached,
    /// or the current level is 5 or lower, so the choice below happens at most once while
    /// SendDialogDisplayed stays true.
    /// </summary>
    private void SendGetOtherPlayerInfoRequest()
    {
        NetworkAttachable netAttachable = new NetworkAttachable();
        netAttachable.Add<List<string>>(NetworkAttachments.IngameFriendIds, FacebookUserModel.IngameFriendIds);
        NetworkHandler.Request(CoreCommands.FETCH_PUBLIC_PLAYER_INFO, netAttachable);
        _fetchingFriends = false;
        if (FacebookUserModel.SendDialogDisplayed || FacebookUserModel.IngameFriends == null || PlayerDataModel.GetCurrentLevel() <= 5)
        {
            FacebookUserModel.SendDialogDisplayed = true;
            return;
        }

        //Showing Send Lives Dialog (Logic: > 0.5 Send Lives, <= 0.5 Invite Friends)
        float rndChoose = UnityEngine.Random.value;
        
        if (rndChoose > 0.5f)
        {
            FacebookFriendsDialogVO settings = new FacebookFriendsDialogVO();
            // Both friend collections are combined with bitwise OR into one int, so the send-lives
            // dialog lists stream and in-game friends together.
            settings.DisplayedCollections = (int) (FriendCollectionType.MyStream | FriendCollectionType.Ingame);
            settings.Title = Localize.Text("multiFriendSelector_sendLife_title");
            settings.Description = Localize.Text(string.Empty);
            settings.ProgressBarLoca = string.Empty;
            settings.ShowHearts = true;
            settings.SelectionResult = FacebookFriendsDialogVO.SelectionResultEnum.SEND_LIVES;
            OpenDialogVO dialogVo = new OpenDialogVO("FacebookFriendsDialog", settings);
            CasualUIManager.Instance.CreateWindowFromDescriptor(dialogVo);
            FacebookUserModel.SendDialogDisplayed = true;
        }
        else
        {
            FacebookFriendsDialogVO settings = new FacebookFriendsDialogVO();
            settings.DisplayedCollections = (int) FriendCollectionType.InviteableStream;
            settings.Title = Localize.Text("multiFriendSelector_inviteFriends_title");
            settings.Description = Localize.Text(string.Empty);
            settings.SelectionResult = FacebookFriendsDialogVO.SelectionResultEnum.INVITE;
            // Invites are sent only when at least one friend was selected; an empty selection
            // sends no request.
            settings.OnUsersSelected = friends =>
            {
                if (friends.Count > 0)
                {
                    FBInviteFriendRequestVO inviteFriendRequestVo = new FBInviteFriendRequestVO();
                    inviteFriendRequestVo.SelectedFriends = friends;
                    inviteFriendRequestVo.InviteTrigger = "InvDialog";
                    FBInviteFriendRequestSignal.Dispatch(inviteFriendRequestVo);
                }
            };
            settings.ShowHearts = false;
            OpenDialogVO dialogVo = new OpenDialogVO("FacebookFriendsDialog", settings);
            CasualUIManager.Instance.CreateWindowFromDescriptor(dialogVo);
        }
        FacebookUserModel.SendDialogDisplayed = true;
    }
}
