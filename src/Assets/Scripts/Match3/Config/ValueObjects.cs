/*
 * Plain data carriers passed through signals: a goal-piece collection request with a completion
 * callback and delay, and a pair of switched pieces.
 */
using System;


public class CollectGoalPieceVO
{
    public BoardPieceVO BoardPiece;
    /// <summary>
    /// The constructor does not set this, so it stays null unless assigned directly.
    /// </summary>
    public Type GoalEvaluatorType;
    public IGraphicGoal GoalEvaluator;
    public Action<CollectGoalPieceVO> OnComplete;
    public float DelayToComplete;
    public CollectGoalPieceVO(BoardPieceVO boardPiece, IGraphicGoal goalEvaluator, Action<CollectGoalPieceVO> onComplete,
        float delay = 0)
    {
        DelayToComplete = delay;
        BoardPiece = boardPiece;
        GoalEvaluator = goalEvaluator;
        OnComplete = onComplete;
    }
}

public class SwitchPiecesVO
{
    /// <summary>
    /// False until some code marks the switch as valid.
    /// </summary>
    public bool Valid = false;

    public BoardPieceVO SwitchedPiece
    {
        get;
        set;
    }

    public BoardPieceVO RelatedPiece
    {
        get;
        set;
    }
}
