/*
 * Holds one tutorial: its ordered sequence steps and its conditioned actions.
 */
using System.Collections.Generic;
using Match3.Candy.Features.Tutorial.Data;

public class TutorialVO
{
    public List<TutorialSequence> sequence;
    public List<ConditionedAction> conditionedActions;
}
