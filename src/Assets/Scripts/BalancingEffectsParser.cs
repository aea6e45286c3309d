/*
 * Turns each effect definition in the board balancing model into an EffectSettingsBase, keeping
 * definition order and copying fields one to one. Parse gives one entry per definition, so the
 * result's count matches Effects.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Collections.Generic;

public class BalancingEffectsParser : IBalancingEffectsParser
{
    public List<EffectSettingsBase> Parse(BoardBalancingModel boardBalancingModel)
    {
        List<EffectSettingsBase> result = new List<EffectSettingsBase>();

        foreach (BalancingDefinitionsBaseEffectVO effectDefinition in boardBalancingModel.BalancingBoardDefinitions.Effects)
        {
            EffectSettingsBase effectSettings = ParseEffectSettings(effectDefinition, boardBalancingModel);
            result.Add(effectSettings);
        }

        return result;
    }

    private EffectSettingsBase ParseEffectSettings(BalancingDefinitionsBaseEffectVO effectDefinition, BoardBalancingModel boardBalancingModel)
    {
        // SpawnedPieceIds is split on commas without trimming, so "a, b" yields "a" and " b". A
        // null string gives a null list, not an empty one.
        EffectSettingsBase effectSettings = new EffectSettingsBase
        {
            EffectId = effectDefinition.Id,
            EffectName = effectDefinition.GetEffectName(),
            AnimationName = effectDefinition.AnimationName,
            SpawnedPiecesIdList = (effectDefinition.SpawnedPieceIds != null ? effectDefinition.SpawnedPieceIds.Split(',').ToList() : null),
            ShapeId = effectDefinition.ShapeId,
            EffectShapeId = effectDefinition.EffectShapeId,
            ShapeOriginX = effectDefinition.ShapeOriginX,
            ShapeOriginY = effectDefinition.ShapeOriginY,
            ActivationSoundEffectId = effectDefinition.ActivationSoundEffectId
        };

        return effectSettings;
    }

}
