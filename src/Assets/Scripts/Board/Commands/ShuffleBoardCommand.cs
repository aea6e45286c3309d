/*
 * Shuffles the board. It locks input, shows a shuffle floater and starts an async shuffle
 * calculation. The shuffle effect plays only once the calculation has returned and the floater has
 * closed. When the effect completes, the Shuffling state is released and input restored. The game
 * is set to Lost if the shuffle produced no operations or the new board has no hint match.
 */
using strange.extensions.command.impl;
using Com.ElroRia.CasualUI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class ShuffleBoardCommand : Command
{
    private List<ShufflePieceVO> _boardOperationList;

    /// <summary>
    /// These two flags gate AnimateShuffle: each callback sets one, and whichever arrives second
    /// starts the animation.
    /// </summary>
    private bool _shuffleCalculationComplete;
    private bool _shuffleFloaterClosed;
    private GameObject _shuffleDialog;

    [Inject] public BoardDataModel BoardDataModel { get; set; }
    [Inject] public IShuffleCalculator ShuffleCalculator { get; set; }
    [Inject] public IMatchTestCalculator MatchTestCalculator { get; set; }
    [Inject] public IBoardMover BoardMover { get; set; }
    [Inject] public IBoardStateManager BoardStateManager { get; set; }
    [Inject] public IHintSystem HintSystem { get; set; }
    [Inject] public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject] public IBoardEffectFactory BoardEffectFactory { get; set; }
    [Inject] public IBoardEffectSystem BoardEffectSystem { get; set; }


    public override void Execute()
    {
        PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_Shuffle"));
        BoardMover.Disabled = true;
        HintSystem.Disabled = true;
        BoardDataModel.CurrentState = BoardStateEnum.Shuffling;
        BoardDataModel.Shuffles++;
        // Stays retained under Shuffling until the effect's completion callback releases it.
        BoardStateManager.Retain(BoardStateEnum.Shuffling);

        CreateFloater();

        ShuffleCalculator.ShuffleAsync(0, BoardDataModel.BoardVo, MatchTestCalculator, OnShuffleCalculationComplete);

        // Keeps the command alive until the Release in the effect callback.
        Retain();
    }

    private void OnShuffleCalculationComplete(List<ShufflePieceVO> boardOperationList)
    {
        _shuffleCalculationComplete = true;
        _boardOperationList = boardOperationList;
        AnimateShuffle();
    }

    private void CreateFloater()
    {
        OpenDialogVO openShuffleFloater = new OpenDialogVO("ShuffleFloater", new UIFloaterPropertyVO(), OnFloaterClosed);
        _shuffleDialog = CasualUIManager.Instance.CreateWindowFromDescriptor(openShuffleFloater);
    }

    private void DeleteFloater()
    {
        // Destroys the window only when CreateFloater returned one.
        if (_shuffleDialog != null)
        {
            CasualUIManager.Instance.DestroyWindow("ShuffleFloater");
        }
    }

    private void OnFloaterClosed()
    {
        _shuffleFloaterClosed = true;
        AnimateShuffle();
    }

    private void AnimateShuffle()
    {
        // Returns early until both callbacks have run.
        if (!_shuffleCalculationComplete || !_shuffleFloaterClosed)
            return;

        DeleteFloater();

        IBoardEffect shuffleBoardEffect = BoardEffectFactory.ProduceBoardEffect("shuffleBoardEffect", 0);
        shuffleBoardEffect.Add(BoardEffectAttachableEnum.ShuffleOperationList, _boardOperationList);
        shuffleBoardEffect.OnComplete = result =>
        {
            BoardStateManager.Release(BoardStateEnum.Shuffling);
            BoardMover.Disabled = false;
            HintSystem.Disabled = false;

            // An empty operation list means no shuffle was found, which ends the game; otherwise
            // the shuffled board must still offer a hint match to continue.
            if (_boardOperationList.Count > 0)
            {
                MatchHintTestResult matchFound = MatchTestCalculator.TestHintMatches(BoardDataModel.BoardVo, 0);
                if (matchFound == null || !matchFound.MatchFound)
                {
                    TerminateGame();
                }
            }
            else
            {
                TerminateGame();
            }

            Release();
        };
        BoardEffectSystem.AddEffect(shuffleBoardEffect);
    }

    private void TerminateGame()
    {
        BoardDataModel.CurrentState = BoardStateEnum.Lost;
    }
}
