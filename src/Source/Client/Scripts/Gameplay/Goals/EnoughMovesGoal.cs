using System;

/// <summary>
/// Optional Goal that checks if the Player has made less than the number of moves allowed.
/// </summary>
internal class EnoughMovesGoal : IGoalEvaluator
{
    /// <summary>
    /// Data model containing information about the current board
    /// </summary>
    private BoardDataModel _boardDataModel;

    /// <summary>
    /// Constructor of the enough moves goal
    /// </summary>
    /// <param name="boardDataModel">Board data model containing information about the current board</param>
    public EnoughMovesGoal(BoardDataModel boardDataModel)
    {
        _boardDataModel = boardDataModel;
    }

    /// <summary>
    /// A simple condition of the goal. If this condition is meet, goals is completed successfully. Otherwise, the goal has failed.
    /// </summary>
    /// <returns>TRUE if the condition is meet</returns>
    private bool Condition()
    {
        // The comparison is strict, so using every move fails. With MovesMax 20 and MovesMade 20
        // the result is Failed.
        return _boardDataModel.MovesMade < _boardDataModel.MovesMax;
    }

    /// <summary>
    /// Checks whether the goal is completed
    /// </summary>
    /// <returns>Goal evaluation result</returns>
    public GoalStatus Evaluate()
    {
        // Never reports InProgress, only Fullfilled or Failed.
        return Condition() ? GoalStatus.Fullfilled : GoalStatus.Failed;
    }

    /// <summary>
    /// Amount of objectives left to complete
    /// </summary>
    public string Left
    {
        get
        {
            // Negative if MovesMade ever exceeds MovesMax.
            return (_boardDataModel.MovesMax - _boardDataModel.MovesMade).ToString();
        }
    }

    /// <summary>
    /// Text ID of the status
    /// </summary>
    public string Status
    {
        get { return Condition() ? "Enough Moves Left" : "Ran out of Movements"; }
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
