/*
 * Drives the board scene inside the stack state machine. Enter starts a stopwatch and loads the
 * Board scene asynchronously, and OnSceneLoaded then enables BoardSystems, pushes the objectives
 * state, reports the loading time and takes one life. While active, the state listens on
 * BoardStateChangedSignal: a Won or Lost value pushes the matching end state, records the finish
 * state on BoardDataModel and sends tracking and analytics. Suspend and Resume toggle board
 * interaction and that listener, and Exit unloads the scene and closes the profiling span opened
 * on load.
 */
using System;
using System.Diagnostics;

using Com.ElroRia.CasualUI;

using com.elroria.ggLog;

using strange.extensions.signal.impl;

using UnityEngine;

using Debug = UnityEngine.Debug;


internal class BoardState : InjectableState
{
    /// <summary>
    /// Created in Enter and stopped in OnSceneLoaded, so the scene callback relies on Enter having
    /// run first; its elapsed milliseconds feed both the log line and TrackBoardLoadingSignal.
    /// </summary>
    private Stopwatch _loadingTime;

    public BoardState(StackStateMachine<GameStates> stateMachine) : base(GameStates.Board, stateMachine)
    {
    }

    [Inject] public BoardDataModel BoardDataModel { get; set; }
    [Inject] public SaveBoardProgressSignal SaveBoardProgressSignal { get; set; }
    [Inject] public BoardStateChangedSignal BoardStateChangedSignal { get; set; }
    [Inject] public TrackBoardStateFinishEventSignal TrackBoardStateFinishEventSignal { get; set; }
    [Inject] public TrackBoardLoadingSignal TrackBoardLoadingSignal { get; set; }
    [Inject] public LevelLoaderVO LevelLoaderVo { get; set; }
    [Inject] public TrackFirstInstanceSignal TrackFirstInstanceSignal { get; set; }

    [Inject] public BoardSystems BoardSystems { get; set; }

    // For Analytics
    [Inject]  public ILevelDataModel LevelDataModel { get; set; }
    [Inject] public IAnalyticsService AnalyticsService { get; set; }
    [Inject] public IPlayerDataModel PlayerDataModel { get; set; }
    [Inject] public ProfilingStartSignal ProfilingStartSignal { get; set; }
    [Inject] public ProfilingEndSignal ProfilingEndSignal { get; set; }

    [PostConstruct]
    public void Init()
    {
        // First subscription; Suspend and Exit remove it and Resume adds it back, so a suspended
        // board ignores state changes.
        BoardStateChangedSignal.AddListener(OnStateChanged);
    }


    /// <summary>
    /// Values other than Won and Lost are ignored. Only a win saves board progress, and both
    /// outcomes set LevelFinishState before TrackBoardStateFinishEventSignal is dispatched.
    /// </summary>
    private void OnStateChanged(BoardStateEnum state)
    {
        if (state == BoardStateEnum.Won)
        {
            Push(GameStates.WinGame);
            SaveBoardProgressSignal.Dispatch();
            BoardDataModel.LevelFinishState = Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.LevelFinishState.WON;
            TrackBoardStateFinishEventSignal.Dispatch();

            SendLevelEndAnalytics(GameStates.WinGame);
        }
        else if (state == BoardStateEnum.Lost)
        {
            Push(GameStates.LoseGame);
            BoardDataModel.LevelFinishState = Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.LevelFinishState.LOST;
            TrackBoardStateFinishEventSignal.Dispatch();

            SendLevelEndAnalytics(GameStates.LoseGame);
        }
    }

    /// <summary>
    /// Timing starts here so the measured load covers the whole asynchronous scene load up to
    /// OnSceneLoaded.
    /// </summary>
    public override void Enter()
    {
        _loadingTime = Stopwatch.StartNew();
        SceneLoader.GetInstance().LoadSceneAsync("Board", OnSceneLoaded);
    }

    public override void Resume()
    {  
        // Runs the BoardContext injection again before re-enabling input and re-adding the
        // listener that Suspend removed.
        Inject<BoardContext>();
        BoardDataModel.InteractionEnabled = true;
        BoardStateChangedSignal.AddListener(OnStateChanged);
    }

    public override void Suspend()
    {
        BoardDataModel.InteractionEnabled = false;
        BoardStateChangedSignal.RemoveListener(OnStateChanged);
    }

    public override void Exit()
    {
        SceneLoader.GetInstance().UnloadScene("Board");
        // Pairs with the ProfilingStartSignal dispatched in OnSceneLoaded.
        ProfilingEndSignal.Dispatch();
        BoardStateChangedSignal.RemoveListener(OnStateChanged);
    }

    public void OnSceneLoaded()
    {
        Inject<BoardContext>();

        ProfilingStartSignal.Dispatch();

        BoardSystems.Disabled = false;

        // The objectives state is pushed before the stopwatch stops, so the logged time includes
        // that push.
        Push(GameStates.GameObjectives);
        _loadingTime.Stop();
        GGLog.Log("[BOARD LOADING] " + _loadingTime.ElapsedMilliseconds + "ms", LogMessageType.TRACKING);

        // Loading time is tracked only when a level loader value with a non-empty Name exists; the
        // log line above is written either way.
        if (LevelLoaderVo != null && !string.IsNullOrEmpty(LevelLoaderVo.Name))
        {
            TrackBoardLoadingSignal.Dispatch(_loadingTime.ElapsedMilliseconds, LevelLoaderVo.Name);
        }

        TrackFirstInstanceSignal.Dispatch("SCENE_BOARD_END_LOADING");

        // Each board load costs one life, and WinState.InjectedEnter adds one back: lives go 5 to
        // 4 on load and back to 5 on a win, while a loss keeps the 4.
        PlayerDataModel.lives -= 1;
    }



    /// <summary>
    /// Builds one custom event named after the level Id, e.g. "Level Ended - 12". Playtime converts
    /// realtimeSinceStartup to whole milliseconds and subtracts StartTime: at 125.4 s with
    /// StartTime 20000 it reports 105400, which is elapsed play time only if StartTime uses that
    /// same scale. BoosterUse is read at indices 0 to 2, so it must hold at least three entries.
    /// </summary>
    private void SendLevelEndAnalytics(GameStates endType)
    {
        CustomAnalyticsVO analyticsData = new CustomAnalyticsVO();
        analyticsData.EventName = "Level Ended - " + LevelDataModel.SelectedLevel.Id;
        analyticsData.Parameters = new System.Collections.Generic.Dictionary<string, object>
        {
            { "Moves Left", BoardDataModel.MovesLeftBeforeHurray },
            { "Objectives Left", BoardDataModel.ObjectivesLeft },
            { "Creature Moves", BoardDataModel.CreatureMoves },
            { "Playtime", (long)(Time.realtimeSinceStartup * 1000) - BoardDataModel.StartTime },
            { "Score", BoardDataModel.CurrentScore },
            { "Shuffles", BoardDataModel.Shuffles },
            { "Booster0 Used", BoardDataModel.BoosterUse[0] },
            { "Booster1 Used", BoardDataModel.BoosterUse[1] },
            { "Booster2 Used", BoardDataModel.BoosterUse[2] },
            { "End Type", endType.ToString() }
        };
        AnalyticsService.TrackCustomEvent(analyticsData);
    }

}
