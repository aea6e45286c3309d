/*
 * Builds one MatchTestBase per match definition on the board balancing model, in definition order.
 * Each match gets a MatchTestSettingsBase copied from its definition and attached through
 * SetSettings. It also gets the balancing shape that the model finds for the definition's shape
 * id.
 */
using UnityEngine;
using System.Collections.Generic;

public class BalancingMatchesParser : IBalancingMatchesParser
{
    public List<MatchTestBase> Parse(BoardBalancingModel boardBalancingModel)
    {
        List<MatchTestBase> result = new List<MatchTestBase>();

        foreach (BalancingDefinitionsMatchVO matchDefinition in boardBalancingModel.BalancingBoardDefinitions.Matches)
        {
            MatchTestBase match = ParseMatch(matchDefinition, boardBalancingModel);
            result.Add(match);
        }

        return result;
    }

    private MatchTestBase ParseMatch(BalancingDefinitionsMatchVO matchDefinition, BoardBalancingModel boardBalancingModel)
    {

        // QuickMatchTestRequired arrives as text: only "true", in any letter case, gives true, and
        // any other text gives false.
        MatchTestSettingsBase matchTestSettings = new MatchTestSettingsBase
        {
            Priority = matchDefinition.Priority,
            ActivationEffectId = matchDefinition.ActivationEffectId,
            QuickMatchTestRequired = (matchDefinition.QuickMatchTestRequired.ToLower() == "true"),
            ShapeId = matchDefinition.ShapeId
        };

        // QuickMatchRequired repeats the settings flag, and the shape is resolved through
        // GetBalancingShapeById before the settings are attached.
        MatchTestBase match = new MatchTestBase
        {
            Id = matchDefinition.Id,
            QuickMatchRequired = matchTestSettings.QuickMatchTestRequired,
            BalancingShapeVo = boardBalancingModel.GetBalancingShapeById(matchTestSettings.ShapeId)
        };

        match.SetSettings(matchTestSettings);

        return match;
    }
}
