using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Goals tracker implementation. Tracks goals that used to evaluate level game mode
/// </summary>
internal class GoalsTracker : IGoalsTracker
{
    /// <summary>
    /// Evaluators list
    /// </summary>
    private readonly Dictionary<Type, IGoalEvaluator>[] _evaluators = new []
    {
        new Dictionary<Type, IGoalEvaluator>(), 
        new Dictionary<Type, IGoalEvaluator>()
    };

    /// <summary>
    /// Raised only after the evaluator has been stored.
    /// </summary>
    public event Action<IGoalEvaluator> GoalAdded;
    
    /// <summary>
    /// Adds new goal evaluator to tracked list
    /// </summary>
    /// <param name="evaluator">Goal evaluator to be tracked</param>
    /// <param name="goalPriority"></param>
    /// <returns>Itself to make method chaining</returns>
    public IGoalsTracker Track(IGoalEvaluator evaluator, uint goalPriority = 0)
    {
        // Only priorities 0 and 1 exist; any other value throws ArgumentException.
        if (goalPriority < _evaluators.Count())
        {
            // Keyed by exact runtime type. Dictionary.Add throws if the same type is tracked twice
            // at one priority, but the same type may appear at both priorities.
            _evaluators[goalPriority].Add(evaluator.GetType(), evaluator);
            if (GoalAdded != null)
            {
                GoalAdded(evaluator);
            }
        }
        else
        {
            throw new ArgumentException();
        }
        return this;
    }

    /// <summary>
    /// Returns existing goal evaluator by its type
    /// </summary>
    /// <typeparam name="T">Type of the evaluator to get</typeparam>
    /// <returns>Requested evaluator</returns>
    public T GetEvaluator<T>() where T: IGoalEvaluator
    {
        // Returns null when no evaluator of exactly type T is tracked. A base type or interface
        // passed as T does not match.
        return (T) GetEvaluator(typeof(T));
    }

    /// <summary>
    /// Returns existing goal evaluator by its type
    /// </summary>
    /// <param name="type">Type of the evaluator to get</param>
    /// <returns>Requested evaluator</returns>
    public IGoalEvaluator GetEvaluator(Type type)
    {
        IGoalEvaluator goal = null;
        // Priority 0 is searched first, so it wins if the type is tracked at both levels.
        _evaluators[0].TryGetValue(type, out goal);
        if (goal == null)
        {
            _evaluators[1].TryGetValue(type, out goal);
        }
        return goal;
    }

    /// <summary>
    /// Returns the board goal status taking into account all priotiry goals. Head priority has a lower number 
    /// </summary>
    /// <param name="priority">Goal's priority</param>
    /// <returns>Head priority goal status</returns>
    public GoalStatus GoalStatusByPriority(uint priority)
    {
        // Results are combined with a bitwise AND starting from Fullfilled, so an empty level
        // yields Fullfilled. A priority above 1 throws IndexOutOfRangeException.
        GoalStatus result = GoalStatus.Fullfilled;
        foreach (IGoalEvaluator evaluator in _evaluators[priority].Values)
        {
            result &= evaluator.Evaluate();
            // The loop stops at the first Failed result, so the remaining evaluators are not run.
            if (result == GoalStatus.Failed)
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the overall status of the board goals by taking into account the goals priorities. Head priority has a lower number. If any head priority goal
    /// is not completed, this function returns this goal status
    /// </summary>
    /// <returns>Head priority goal status</returns>
    public GoalStatus GetGoalsStatus()
    {
        GoalStatus result = GoalStatus.Fullfilled;
        // Priority 1 is consulted only while priority 0 is InProgress.
        result = GoalStatusByPriority(0);
        if (result == GoalStatus.Failed || result == GoalStatus.Fullfilled)
        {
            return result;
        }
        result &= GoalStatusByPriority(1);

        return result;
    }

    /// <summary>
    /// Removes all the track evaluators
    /// </summary>
    /// <returns>Itself to make method chaining</returns>
    public IGoalsTracker Clear()
    {
        // Empties both levels. GoalAdded subscribers get no notification.
        _evaluators[0].Clear();
        _evaluators[1].Clear();
        return this;
    }
}
