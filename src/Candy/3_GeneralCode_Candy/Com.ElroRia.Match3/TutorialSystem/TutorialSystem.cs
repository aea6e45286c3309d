/*
 * Runs the steps of CurrentTutorial one at a time. Update starts the current step once it is
 * NotStarted and the board is idle or its idle conditions hold. ShowMessage steps open a dialog
 * through a coroutine, WaitValidMoves steps count BoardSettled signals up to waitFor, and any
 * other type finishes at once. Each finished step advances _index, and Complete is set after the
 * last one. Initialize must run for settle counting to work, and Destroy unsubscribes. Each start
 * or finish dispatches a tracking signal linked to the previous one.
 */
using System;
using System.Collections;
using Com.ElroRia.CasualUI;
using Match3.Candy.Features.Tutorial.Data;
using UnityEngine;
using UnityEngine.UI;

public class TutorialSystem : ITutorialSystem, IUpdatable
{
    [Inject] public BoardDataModel BoardDataModel { get; set; }
    [Inject] public BoardSystems BoardSystems { get; set; }
    [Inject] public BoardSettledSignal BoardSettledSignal { get; set; }
    [Inject] public IBoardStateManager BoardStateManager { get; set; }
    [Inject] public IPlayerDataModel PlayerDataModel { get; set; }
    [Inject] public ILevelDataModel LevelDataModel { get; set; }
    [Inject] public ICreatureManager CreatureManager { get; set; }
    [Inject] public BoardEntityFactory BoardEntityFactory { get; set; }
    [Inject] public TrackTutorialStateSignal TrackTutorialStateSignal { get; set; }
    [Inject((object) CanvasEnum.BoardUI)] public GameObject BoardCanvas { get; set; }
    [Inject] public IResourcesService ResourcesService { get; set; }
    public bool Disabled { get; set; }
    public bool Complete { get; set; }
    public TutorialVO CurrentTutorial { get; set; }
    private GameObject _tutorialDialog;
    /// <summary>
    /// Position in CurrentTutorial.sequence; CurrentSequence becomes null once it passes the end.
    /// </summary>
    private int _index;
    /// <summary>
    /// Last dispatched tracking VO, attached to the next one so consumers can see the transition.
    /// </summary>
    private TrackTutorialStateVO _previousTrackTutorialStateVo;
    private GameObject _creatureGo;

    public TutorialSequence CurrentSequence
    {
        get
        {
            // Null when no tutorial is set or every step is done, which stops both Update and
            // BoardSettled from acting.
            return CurrentTutorial != null && _index < CurrentTutorial.sequence.Count ? CurrentTutorial.sequence[_index] : null;
        }
    }

    private GameObject CreatureGo
    {
        get
        {
            // Looked up by the creature piece's name on first use; Unity's overloaded == also
            // treats a destroyed object as null, so a destroyed entity is looked up again.
            if (_creatureGo == null)
            {
                _creatureGo = BoardEntityFactory.GetEntityByName(CreatureManager.CreaturePiece.Name);
            }
            return _creatureGo;
        }
    }

    public void Enable()
    {
        Disabled = false;
    }

    public void Initialize()
    {
        BoardSettledSignal.AddListener(BoardSettled);
    }

    public void Destroy()
    {
        BoardSettledSignal.RemoveListener(BoardSettled);
    }

    public void Update(float deltaTime)
    {
        // Only NotStarted steps are started, because StartSequence sets Started first and this
        // stops the same step from restarting every frame.
        if (!Disabled && !Complete && CurrentSequence != null && CurrentSequence.State == TutorialSequenceState.NotStarted)
        {
            if (BoardStateManager.CurrentState == BoardStateEnum.Idle || BoardStateManager.IdleConditionsMet)
            {
                StartSequence(CurrentSequence);
            }
        }
    }

    public bool ConditionFulfilled(TutorialCondition condition)
    {
        bool result = false;
        // Only StartedLastUnlockedLevel is evaluated; every other condition yields false.
        switch (condition)
        {
            case TutorialCondition.StartedLastUnlockedLevel:
                result = LevelDataModel.GetUnlockedLevels() == LevelDataModel.SelectedLevel.Id;
                break;
        }

        return result;
    }

    public void InvokeConditionedActions()
    {
        // i advances only when nothing is removed, because RemoveAt shifts the next action into
        // slot i.
        int i = 0;
        while (i < CurrentTutorial.conditionedActions.Count)
        {
            ConditionedAction action = CurrentTutorial.conditionedActions[i];

            if (!ConditionFulfilled(action.condition))
            {
                i++;
                continue;
            }

            switch (action.action)
            {
                case TutorialAction.GiveFreeClientSideBooster:
                    // animationName is parsed as the booster index, so "2" picks Boosters[2];
                    // int.Parse throws on text that is not an integer.
                    BoosterData boosterData = PlayerDataModel.Boosters[int.Parse(action.animationName)];
                    if (boosterData != null)
                    {
                        boosterData.Count++;
                    }
                    // Removing the action makes the free booster a one-time grant; later calls
                    // skip it.
                    CurrentTutorial.conditionedActions.RemoveAt(i);

                    break;

                // Other action types are kept and retried on each call.
                default:
                    i++;
                    break;
            }
        }
    }

    private void StartSequence(TutorialSequence sequence)
    {
        switch (sequence.type)
        {
            case TutorialSequenceType.ShowMessage:
                // Marked Started before the coroutine yields, so Update does not launch it again
                // during the half-second wait.
                sequence.State = TutorialSequenceState.Started;
                SendTrackingSignal();
                CoroutineHelper.Start(ShowTutorialMessage(sequence));
                return;

            case TutorialSequenceType.WaitValidMoves:
                // Falls through to mark the step Started; BoardSettled completes it later.
                break;

            default:
                // Unhandled types such as None finish immediately without passing through Started.
                CompleteSequence();
                return;
        }
        sequence.State = TutorialSequenceState.Started;
        SendTrackingSignal();
    }

    private void BoardSettled()
    {
        if (CurrentSequence != null && CurrentSequence.type == TutorialSequenceType.WaitValidMoves)
        {
            // Counts each board settle while the current step is WaitValidMoves; with waitFor 3
            // the third settle finishes it.
            CurrentSequence.Waited++;
            if (CurrentSequence.Waited >= CurrentSequence.waitFor)
            {
                CompleteSequence();
            }
        }
    }

    private bool ShouldShowTutorial()
    {
        // Shows the message unless this animationName was already played, or always when the cheat
        // flag is set.
        return !PlayerDataModel.Tutorials[CurrentSequence.animationName].Played ||
               CheatConstants.AlwaysShowTutorials;
    }

    private Sprite GetTutorialAnimalSprite()
    {
        LevelGoalEnum levelGoal = LevelDataModel.SelectedLevel.Goal;
        // The goal's enum value indexes the creature list, so the list order must follow
        // LevelGoalEnum.
        int goalIndex = (int) levelGoal;
        CreatureData creatureData = ResourcesService.Get<CreatureData>("UI/CreatureData");
        return creatureData.Creatures[goalIndex].TutorialSprite;
    }

    private IEnumerator ShowTutorialMessage(TutorialSequence sequence)
    {
        if (ShouldShowTutorial())
        {
            // Locks the board while the dialog is open; TutorialDialogClosed releases the state
            // and re-enables systems.
            BoardSystems.Disabled = true;
            BoardStateManager.Retain(BoardStateEnum.ShowingTutorial);
            BoardDataModel.CurrentState = BoardStateEnum.ShowingTutorial;

            BoardHelper.DisableUiInteraction(BoardCanvas);
            yield return new WaitForSeconds(0.5f);
            // TutorialDialogClosed runs when the window closes and completes the step.
            OpenDialogVO dialog = new OpenDialogVO("TutorialDialog", new UIWindowPropertyVO(), TutorialDialogClosed);
            _tutorialDialog = CasualUIManager.Instance.CreateWindowFromDescriptor(dialog, true);
            IWindow window = _tutorialDialog.GetComponent<IWindow>();
            window.GetAttachmentComponent<Image>("AnimalImage").sprite = GetTutorialAnimalSprite();

            yield return null;
            TutorialDialogMediator tutorialDialogMediator = _tutorialDialog.GetComponentInChildren<TutorialDialogMediator>();
            tutorialDialogMediator.UpdateDialog(CurrentSequence);
            // Hides the creature mesh while the dialog shows; TutorialDialogClosed turns it back
            // on.
            CreatureGo.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
        }
        else
        {
            // An already played message finishes at once, with no board lock or dialog.
            CompleteSequence();
        }
    }

    private void TutorialDialogClosed()
    {
        BoardCanvas.GetComponentInChildren<CanvasGroup>().blocksRaycasts = true;
        CreatureGo.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
        if (PlayerDataModel.Tutorials != null && PlayerDataModel.Tutorials[CurrentSequence.animationName] != null)
        {
            // Marking it played makes ShouldShowTutorial skip this message on later runs.
            PlayerDataModel.Tutorials[CurrentSequence.animationName].Played = true;
        }
        BoardStateManager.Release(BoardStateEnum.ShowingTutorial);
        BoardSystems.Disabled = false;
        CompleteSequence();
    }

    private void CompleteSequence()
    {
        // Order matters: the signal reports the finished step's state and number before _index
        // moves on.
        CurrentSequence.State = TutorialSequenceState.Finished;
        SendTrackingSignal();
        _index++;
        // Complete also stops Update from starting further steps.
        if (_index >= CurrentTutorial.sequence.Count)
            Complete = true;
    }

    public void SendTrackingSignal()
    {
        // Step is 1-based, so _index 0 reports as step 1.
        TrackTutorialStateVO vo = new TrackTutorialStateVO
        {
            Level = LevelDataModel.SelectedLevel.Id,
            Step = _index + 1,
            State = CurrentSequence.State,
            PreviousTutorialStateVo = _previousTrackTutorialStateVo
        };
        TrackTutorialStateSignal.Dispatch(vo);
        _previousTrackTutorialStateVo = vo;
    }
}
