using System;

/// <summary>
/// Goal checking whether this board was completed one star
/// </summary>
internal class EnoughStarsGoal : IGoalEvaluator
{
    /// <summary>
    /// Data model containing information about the current board
    /// </summary>
    private BoardDataModel _boardDataModel;

    /// <summary>
    /// Minimum score threshold for which reward star is given
    /// </summary>
    private int _minScore;

    /// <summary>
    /// Constructor of the goal
    /// </summary>
    /// <param name="boardDataModel">Board data model containing information about the current board</param>
    public EnoughStarsGoal(BoardDataModel boardDataModel)
    {
        _boardDataModel = boardDataModel;
        // Only the first threshold is used, and it is read once here. StarThresholds must hold at
        // least one entry.
        _minScore = _boardDataModel.BalancingBoard.BalancingLevelVo.StarThresholds[0];
    }

    /// <summary>
    /// A simple condition of the goal. If this condition is meet, goals is completed successfully. Otherwise, the goal wasn't fullfilled
    /// </summary>
    /// <returns>TRUE if the condition is meet</returns>
    private bool Condition()
    {
        return _boardDataModel.CurrentScore >= _minScore;
    }

    /// <summary>
    /// Checks whether the goal is completed
    /// </summary>
    /// <returns>Goal evaluation result</returns>
    public GoalStatus Evaluate()
    {
        // Below the threshold the goal stays InProgress and never reports Failed.
        return Condition() ? GoalStatus.Fullfilled : GoalStatus.InProgress;
    }

    /// <summary>
    /// Text ID of the status
    /// </summary>
    public string Status
    {
        get { return Condition() ? "Earned enough stars" : "Didn't earn at least one star"; }
    }

    /// <summary>
    /// Amount of objectives left to complete
    /// </summary>
    public string Left
    {
        get
        {
            // Counts the single star as one objective.
            return _boardDataModel.CurrentScore >= _minScore ? "0" : "1";
        }
    }

    /// <summary>
    /// Current goal progress
    /// </summary>
    public float Progress
    {
        get 
        { 
            return Condition() ? 1f : 0f; 
        }
    }
}
