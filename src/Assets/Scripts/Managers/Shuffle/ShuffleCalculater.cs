/*
 * Rearranges the eligible pieces on a board so that a match hint is available, then reports the
 * moves through a callback. ShuffleAsync collects the pieces, builds a PieceMatchGroupCollectionVO
 * from them and steps a ShuffleCalculatorSelectMatchHintNode within a budget on the calling
 * thread. The callback runs after that. If the search succeeded, the pieces' current Column and
 * Row are used as their targets; otherwise each piece goes to the random final position the
 * collection prepared. Fields set in ShuffleAsync are read later by GetCalculationResult, so each
 * call replaces the previous shuffle's state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShuffleCalculator : IShuffleCalculator
{
    /// <summary>
    /// Budget in simulated seconds; each loop pass counts as 0.02, giving about 1500 passes.
    /// </summary>
    const float AsyncIterationMaxDuration = 30f;

    private int _step;
    private BoardVO _board;
    private PieceMatchGroupCollectionVO _pieceGroupCollection;
    private ShuffleCalculatorSelectMatchHintNode _selectMatchHintNode;
    private Action<List<ShufflePieceVO>> _onCompleteCallback;

    public ShuffleCalculator()
    {
        _selectMatchHintNode = new ShuffleCalculatorSelectMatchHintNode();
    }

    public void ShuffleAsync(int step, BoardVO boardVo, IMatchTestCalculator matchTestCalculator, Action<List<ShufflePieceVO>> onComplete)
    {
        _step = step;
        _board = boardVo;

        var boardPieceVoList = ExtractPiecesForShuffle(boardVo);

        _pieceGroupCollection = new PieceMatchGroupCollectionVO();
        _pieceGroupCollection.Init(boardPieceVoList);

        _selectMatchHintNode.Init(step, _pieceGroupCollection, boardVo, matchTestCalculator);

        _onCompleteCallback = onComplete;

        // Runs to completion before returning, so the callback is invoked from inside this call.
        ShuffleCoroutine();
    }

    public void TerminateCalculations()
    {
        // Reset clears ResultAchieved, so after termination the result uses the random fallback.
        _selectMatchHintNode.Reset();
        _selectMatchHintNode.CalculationComplete = true;
    }

    private void ShuffleCoroutine()
    {
        float calculationDuration = 0;

        while (calculationDuration < AsyncIterationMaxDuration && !_selectMatchHintNode.CalculationComplete)
        {
            // Each pass is one search step of the node; no frame passes between steps.
            calculationDuration += 0.02f;

            _selectMatchHintNode.Update();
        }

        // Out of budget: the search is stopped so that the fallback layout is used.
        if (!_selectMatchHintNode.CalculationComplete)
            TerminateCalculations();
        if (_onCompleteCallback != null)
        {
            var shuffleResultList = GetCalculationResult();
            _onCompleteCallback(shuffleResultList);
        }
    }

    private List<ShufflePieceVO> GetCalculationResult()
    {
        var shufflePieceVoList = new List<ShufflePieceVO>();
        var shuffleUnprocessedPieceList = new List<BoardPieceVO>();

        foreach (var pieceVo in _pieceGroupCollection.PieceList)
        {
            var initialPiecePosition = _pieceGroupCollection.GetPieceInitialPosition(pieceVo);

            int pieceColumn;
            int pieceRow;

            if (_selectMatchHintNode.ResultAchieved)
            {
                pieceColumn = pieceVo.Column;
                pieceRow = pieceVo.Row;
            }
            else
            {
                // Fallback: whichever piece currently holds the target tile takes this piece's
                // coordinates, which swaps the two pieces' Column and Row.
                var randomFinalPosition = _pieceGroupCollection.GetPieceRandomFinalPosition(pieceVo);
                pieceColumn = randomFinalPosition.X;
                pieceRow = randomFinalPosition.Y;

                var boardPieceOnTargetPosition = _board.GetPieceAtTile(pieceColumn, pieceRow);
                if (boardPieceOnTargetPosition != null)
                {
                    boardPieceOnTargetPosition.Column = pieceVo.Column;
                    boardPieceOnTargetPosition.Row = pieceVo.Row;
                }

                pieceVo.Column = pieceColumn;
                pieceVo.Row = pieceRow;
            }

            // Pieces that moved are reported; without a search result every piece is reported.
            if (pieceVo.Column != initialPiecePosition.X || pieceVo.Row != initialPiecePosition.Y || !_selectMatchHintNode.ResultAchieved)
            {
                var shufflePieceVo = new ShufflePieceVO(pieceVo, initialPiecePosition, new Point(pieceColumn, pieceRow));
                shufflePieceVoList.Add(shufflePieceVo);
            }
            else
            {
                shuffleUnprocessedPieceList.Add(pieceVo);
            }
        }

        // NOTE: Because it's not guaranteed that a BoardPieceVO wasn't moved to the position of the shuffled one before during their shuffle animation

        if (shufflePieceVoList.Count > 0)
        {
            // Unmoved pieces are added as staying in place only when something moved; if nothing
            // moved, the list is empty.
            for (int i = 0; i < shuffleUnprocessedPieceList.Count; i++)
            {
                var boardPieceVo = shuffleUnprocessedPieceList[i];

                var shufflePieceVo = new ShufflePieceVO(boardPieceVo, boardPieceVo.Position, boardPieceVo.Position);
                shufflePieceVoList.Add(shufflePieceVo);
            }
        }

        return shufflePieceVoList;
    }

    public List<BoardPieceVO> ExtractPiecesForShuffle(BoardVO boardVo)
    {
        var boardPieceVoList = new List<BoardPieceVO>();
        var visiblePieceVoList = boardVo.GetVisiblePieces();

        foreach (var boardPieceVo in visiblePieceVoList)
        {
            if (IsPieceShuffleEnabled(boardPieceVo, boardVo))
            {
                boardPieceVoList.Add(boardPieceVo);
            }
        }

        return boardPieceVoList;
    }

    private bool IsPieceShuffleEnabled(BoardPieceVO pieceVo, BoardVO boardVo)
    {
        // Only regular, active, unlocked pieces on tiles that BoardHelper marks as affected by
        // shuffling take part.
        bool pieceIsEligible = pieceVo.BalancingPieceVo.IsRegularPiece() && !pieceVo.BalancingPieceVo.Inactive && !pieceVo.Locked;

        var boardTileVo = boardVo.GetTileAt(pieceVo.Column, pieceVo.Row);

        bool isAvailableOnBoard = pieceIsEligible && BoardHelper.IsTileAffectedByShuffling(boardTileVo);

        return isAvailableOnBoard;
    }
}
