/*
 * Handles a lost level in two paths chosen by MovesLeft. With no moves left it plays the
 * no-more-moves music, opens an out-of-moves floater showing how much of the goal remains, and
 * waits for one OutOfMovesSignal value: 0 falls through to the loss, 1 grants five extra moves and
 * pops back to the board. The loss path reports the failed level to the server, plays the lose
 * music and opens the lose dialog, whose close updates a static lose streak and hands a LEVEL_LOSE
 * dialog trigger a callback that leaves for the board or the saga map.
 */
using System.Collections;

using Com.ElroRia.CasualUI;

using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;

using strange.extensions.signal.impl;

using UnityEngine;
using UnityEngine.Events;


internal class LoseState : InjectableState
{
    /// <summary>
    /// Set once each window's mediator is found; after that, later runs of the matching coroutine
    /// exit without opening another window.
    /// </summary>
    private bool _isDialogCreated;
    private bool _isOutOfMovesFloaterCreated;
    // the losses in a row of the level lost last: the level_lose triggers' lose count
    private static int _lostLevel;
    /// <summary>
    /// Static, so the streak is shared by every LoseState instance and carries across separate
    /// visits to this state.
    /// </summary>
    private static int _loseCount;

    /// <summary>
    /// Stays null until the dialog coroutine's one-frame wait completes; OnClose treats null as no
    /// restart.
    /// </summary>
    private LoseDialogMediator _loseDialogMediator;
    private OutOfMovesFloaterMediator _outOfMovesFloaterMediator;  

    public LoseState(StackStateMachine<GameStates> stateMachine) : base(GameStates.LoseGame, stateMachine)
    {

    }

    [Inject] public GameThemeAudioManager GameThemeAudioManager { get; set; }
    [Inject] public INetworkHandler NetworkHandler { get; set; }
    [Inject] public ILevelDataModel LevelDataModel { get; set; }

    [Inject] public OutOfMovesSignal OutOfMovesSignal { get; set; }
    [Inject] public BoardDataModel BoardDataModel { get; set; }

    [Inject] public IGoalsTracker GoalsTracker { get; set; }  

    [Inject] public FinishedLevelSignal FinishedLevelSignal { get; set; }
    [Inject] public DialogTriggerSignal DialogTriggerSignal { get; set; }

    /// <summary>
    /// Same payload WinState sends except LevelResult is false; stars and score come from the
    /// selected level's stored data in LevelDataModel.
    /// </summary>
    private void SendFinishLevelRequest()
    {
        NetworkAttachable netAttachable = new NetworkAttachable();
        netAttachable.Add(NetworkAttachments.LevelStars, LevelDataModel.SelectedLevelData.Stars);
        netAttachable.Add(NetworkAttachments.LevelOrder, LevelDataModel.SelectedLevel.Id);
        netAttachable.Add(NetworkAttachments.LevelScore, LevelDataModel.SelectedLevelData.Score);
        netAttachable.Add(NetworkAttachments.LevelResult, false);
        NetworkHandler.Request(GameCommands.FINISH_LEVEL, netAttachable);
    }

    private IEnumerator CreateDialog()
    {
        if (_isDialogCreated)
        {
            yield break;
        }

        OpenDialogVO dialogVo = new OpenDialogVO("LoseDialog", new UIWindowPropertyVO(), OnClose);
        GameObject dialogGO = CasualUIManager.Instance.CreateWindowFromDescriptor(dialogVo);
        yield return null;
        _loseDialogMediator = dialogGO.GetComponentInChildren<LoseDialogMediator>();
        _isDialogCreated = true;
    }

    private IEnumerator ShowOutOfMovesFloater()
    {
        if (_isOutOfMovesFloaterCreated)
        {
            yield break;
        }

        OpenDialogVO dialogVo = new OpenDialogVO("OutOfMovesFloater", new UIWindowPropertyVO(), OnCloseOutOfMovesFloater);
        GameObject dialogGO = CasualUIManager.Instance.CreateWindowFromDescriptor(dialogVo);
        yield return null;
        _outOfMovesFloaterMediator = dialogGO.GetComponentInChildren<OutOfMovesFloaterMediator>();
        _isOutOfMovesFloaterCreated = true;


        // Maps each level goal to the evaluator type whose Left count is shown; a goal outside
        // these four cases leaves the floater's goal text unset.
        switch (LevelDataModel.SelectedLevel.Goal)
        {
            case LevelGoalEnum.Collect:
                _outOfMovesFloaterMediator.SetTheleftGoalText(LevelDataModel.SelectedLevel.Goal, (GoalsTracker.GetEvaluator<CollectBeetlesGoal>().Left));
                break;

            case LevelGoalEnum.Smash:
                _outOfMovesFloaterMediator.SetTheleftGoalText(LevelDataModel.SelectedLevel.Goal, (GoalsTracker.GetEvaluator<EatGoal>().Left));
                break;

            case LevelGoalEnum.Splash:
                _outOfMovesFloaterMediator.SetTheleftGoalText(LevelDataModel.SelectedLevel.Goal, (GoalsTracker.GetEvaluator<ConnectOrbsGoal>().Left));
                break;

            case LevelGoalEnum.Swirl:
                _outOfMovesFloaterMediator.SetTheleftGoalText(LevelDataModel.SelectedLevel.Goal, (GoalsTracker.GetEvaluator<SwirlGoal>().Left));
                break;
        }
    }

    public override void InjectedEnter()
    {
        // A zero or negative move count opens the continue offer; any other loss goes straight to
        // the lose flow without offering extra moves.
        if (BoardDataModel.MovesLeft <= 0)
        {
            GameThemeAudioManager.PlayMusicNoMoreMoves();

            CoroutineHelper.Start(ShowOutOfMovesFloater());

            // Subscribed only in this branch; the handler removes itself on its first call.
            OutOfMovesSignal.AddListener(handleOutOfMovesClosingDialog);
        }
        else
        {
            SendFinishLevelRequest();
            GameThemeAudioManager.PlayMusicLose();
            CoroutineHelper.Start(CreateDialog());
        }
    }

    private void OnCloseOutOfMovesFloater()
    {
       
    }

    /// <summary>
    /// Removes itself first, so only the first dispatched value is acted on; values other than 0
    /// and 1 do nothing, and later dispatches are no longer heard.
    /// </summary>
    private void handleOutOfMovesClosingDialog(int value)
    {
        OutOfMovesSignal.RemoveListener(handleOutOfMovesClosingDialog);

        switch (value)
        {
            // Repeats the else branch of InjectedEnter, so on this path the finish request is sent
            // only once the player gives up.
            case 0:
                SendFinishLevelRequest();
                GameThemeAudioManager.PlayMusicLose();
                CoroutineHelper.Start(CreateDialog());
                break;
            case 1:
                GameThemeAudioManager.PlayMusicBoard(BoardDataModel.Goal);
                // Adds five moves to the cap, e.g. MovesMax 20 becomes 25, then sets the board
                // back to Idle and pops this state without sending a finish request.
                BoardDataModel.MovesMax += 5;
                BoardDataModel.CurrentState = BoardStateEnum.Idle;
                Pop();
                break;
            default:
                break;
        }     
    }

    /// <summary>
    /// Dispatches the level result first, then captures ShouldRestart into the callback, so the
    /// destination is fixed at close time.
    /// </summary>
    public void OnClose()
    {
        FinishedLevelSignal.Dispatch(new FinishedLevelVO() {Id =LevelDataModel.SelectedLevel.Id, Won =false});
        bool restart = _loseDialogMediator != null && _loseDialogMediator.ShouldRestart;
        // Counts consecutive closes for the same level Id: losing level 7 twice gives 1 then 2,
        // and a following loss on level 8 resets the count to 1.
        _loseCount = _lostLevel == LevelDataModel.SelectedLevel.Id ? _loseCount + 1 : 1;
        _lostLevel = LevelDataModel.SelectedLevel.Id;

        UnityEvent goOn = new UnityEvent();
        goOn.AddListener(() => GoOn(restart));
        // GoOn runs only when the handler of this trigger invokes callback; the streak count is
        // passed as the trigger parameter.
        DialogTriggerSignal.Dispatch(new DialogTriggerVO { TriggerType = DialogTriggerEnum.LEVEL_LOSE, TriggerParams = new DialogTriggerLevelLoseParamsVO(_loseCount), callback = goOn });
    }

    /// <summary>
    /// Pops this lose state, then replaces the state now on top with the board for a restart or
    /// with the saga map otherwise.
    /// </summary>
    private void GoOn(bool restart)
    {
        Pop();

        if (restart)
        {
            ReplacePeek(GameStates.Board);
        }
        else
        {
            ReplacePeek(GameStates.SagaMap);
        }
    }
}
