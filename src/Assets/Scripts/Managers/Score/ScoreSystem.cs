/*
 * Tracks the player's score for board events and spawns floating score effects for them. Matches,
 * board effects and single pieces each add to BoardDataModel.CurrentScore and to a running total
 * for the current settle cycle, while objective piece scores are also summed separately. When
 * BoardSettledSignal fires, the non-objective part of that total is dispatched through
 * GoodMoveSignal if goals are still in progress, and the per-cycle sums are cleared. The cascade
 * counter survives that clearing and only ResetCount returns it to 1.
 */
using System.Collections.Generic;
using strange.extensions.injector.api;
using UnityEngine;
using System.Collections;
using System;

public class ScoreSystem : IScoreSystem
{
    /// <summary>
    /// Upper bound for CascadeCount; the setter clamps to it, so the count stays between 1 and 10.
    /// </summary>
    const int _highestCascadeCount = 10;

    /// <summary>
    /// Objective-piece score gathered since the last settle; it is subtracted from the total before
    /// GoodMoveSignal is dispatched.
    /// </summary>
    int _objectiveScore;
    int _totalCurrentScore;
    /// <summary>
    /// Starts at 1 and grows by one per scoring match, selecting the factor from
    /// ScoreDataModel.GetCascadingFactor.
    /// </summary>
    int _cascadeCount = 1;

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public BoardEntityFactory BoardEntityFactory { get; set; }

    [Inject]
    public GoodMoveSignal GoodMoveSignal { get; set; }

    [Inject]
    public BoardSettledSignal BoardSettledSignal { get; set; }

    [Inject]
    public IGoalsTracker GoalsTracker { get; set; }

    [Inject]
    public ScoreDataModel ScoreDataModel { get; set; }

    /// <summary>
    /// Runs after injection, so BoardSettledSignal is already set when the listener is added.
    /// </summary>
    [PostConstruct]
    public void Init()
    {
        BoardSettledSignal.AddListener(OnBoardSeattled);
    }

    public int CascadeCount
    {
        get
        {
            return _cascadeCount;
        }

        private set
        {
            // Because of the clamp, a value of 11 or more is stored as 10.
            _cascadeCount = Math.Min(_highestCascadeCount, value);
        }
    }

    /// <summary>
    /// Clears only the per-settle sums; CascadeCount is left unchanged.
    /// </summary>
    protected void ResetScoreCalculation()
    {
        _objectiveScore = 0;
        _totalCurrentScore = 0;
    }

    public void ResetCount()
    {
        ResetScoreCalculation();
        CascadeCount = 1;
    }

    public void AddScore(int score, PieceColorEnum color, Point position, bool delayed = false, bool objective = false)
    {
        // The effect is spawned from a coroutine, 0.5 seconds later when delayed, but the score
        // itself is added at once.
        CoroutineHelper.Start(DeleayedShowScore(score, color, position, delayed ? 0.5f : 0));
        BoardDataModel.CurrentScore += score;

        if (objective)
        {
            _objectiveScore += score;
        }

        _totalCurrentScore += score;
    }

    IEnumerator DeleayedShowScore(int score, PieceColorEnum color, Point position, float delay)
    {
        yield return new WaitForSeconds(delay);
        
        BoardEntityFactory.CreateScoreEffect(score, color.GetUnityColor(), color.GetUnityOutlineColor(), position);
    }

    public void ShowSingleScore(BoardPieceVO boardPieceVo, int multiplier)
    {
        // Pieces with a zero score value produce neither an effect nor score.
        if(boardPieceVo == null || boardPieceVo.BalancingPieceVo.ScoreValue == 0)
            return;
        
        BoardEntityFactory.CreateScoreEffect(boardPieceVo.BalancingPieceVo.ScoreValue * multiplier, 
            boardPieceVo.BalancingPieceVo.Color.GetUnityColor(), boardPieceVo.BalancingPieceVo.Color.GetUnityOutlineColor(), boardPieceVo.Position);

        // Example: ScoreValue 20 with multiplier 3 adds 60; this path never adds to the objective
        // sum.
        int score = boardPieceVo.BalancingPieceVo.ScoreValue * multiplier;
        BoardDataModel.CurrentScore += score;
        _totalCurrentScore += score;
    }

    /// Each match test can produce several match score results.
    /// The method iterates through all match data positions, calculates score for them
   
    public void CalculateMatchScore(List<MatchTestResultBase> matchTestResultBase)
    {
        foreach (MatchTestResultBase result in matchTestResultBase)
        {
            // MatchPointList and MatchOriginPositionList are read with the same index i, so each
            // match's origin must sit at the same index as its points.
            for (int i = 0; i < result.MatchPointList.Count; i++)
            {
                PieceColorEnum color = PieceColorEnum.None;

                int score = 0;
                foreach (Point point in result.MatchPointList[i])
                {
                    BoardPieceVO boardPieceVo = BoardDataModel.BoardVo.GetPieceAtTile(point);

                    PieceGroupEnum group = boardPieceVo.BalancingPieceVo.Group;
                    // The objective sum takes the raw piece values, before the shape and cascade
                    // multipliers are applied.
                    if (group == PieceGroupEnum.CollectPiece || group == PieceGroupEnum.SpreadPiece || group == PieceGroupEnum.OrbPiece)
                    {
                        _objectiveScore += boardPieceVo.BalancingPieceVo.ScoreValue;
                    }

                    score += boardPieceVo.BalancingPieceVo.ScoreValue;
                    // The effect colour ends up being that of the last piece in the match.
                    color = boardPieceVo.BalancingPieceVo.Color;
                }

                // Example: three pieces worth 10 each give 30, shape multiplier 2 makes 60, and
                // the cascade factor for the current count scales it again.
                score *= result.BalancingShape.ScoreMultiplier;
                score *= ScoreDataModel.GetCascadingFactor(CascadeCount);

                if (score == 0)
                {
                    // Do not show score effect when score is 0, e.g. the match consists of collectable and stone pieces.
                    continue;
                }

                BoardEntityFactory.CreateScoreEffect(score, color.GetUnityColor(), color.GetUnityOutlineColor(), result.MatchOriginPositionList[i]);
                BoardDataModel.CurrentScore += score;
                _totalCurrentScore += score;

                // Only matches that scored raise the cascade, and it stops growing at 10.
                if (CascadeCount <= _highestCascadeCount - 1)
                {
                    ++CascadeCount;
                }
            }
        }
    }
    
    public void CalculateEffectScore(BoardEffectResultVO boardEffectResultVo)
    {
        if (boardEffectResultVo == null || boardEffectResultVo.AffectedPiecesList.Count == 0) 
            return;
        
        int score = 0;

        for (var i = 0; i < boardEffectResultVo.AffectedPiecesList.Count; i++)
        {
            var boardTileDataVo = boardEffectResultVo.AffectedPiecesList[i];

            // Empty tiles and indestructible pieces add nothing.
            if (boardTileDataVo.Piece == null || !boardTileDataVo.Piece.BalancingPieceVo.Destructible)
            {
                continue;
            }

            score += boardTileDataVo.Piece.BalancingPieceVo.ScoreValue;
        }

        // Example: destructible pieces worth 10 and 20 give 30, tripled to 90. Effect scores never
        // advance CascadeCount.
        score *= 3;

        if (score <= 0) return;
        
        BoardEntityFactory.CreateScoreEffect(score, boardEffectResultVo.EffectColor.GetUnityColor(), boardEffectResultVo.EffectColor.GetUnityOutlineColor(), boardEffectResultVo.StartPosition);
        BoardDataModel.CurrentScore += score;
        _totalCurrentScore += score;
    }

    public void OnBoardSeattled()
    {
        GoalStatus goalStatus = GoalsTracker.GetGoalsStatus();

        if (goalStatus == GoalStatus.InProgress)
        {
            // Dispatches only while goals are in progress, but the sums are cleared in either
            // case, so the next cycle starts from zero.
            GoodMoveSignal.Dispatch(_totalCurrentScore - _objectiveScore);
        }

        ResetScoreCalculation();
    }
}
