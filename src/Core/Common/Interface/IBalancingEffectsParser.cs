/*
 * Builds the effect settings list from an already loaded board balancing model.
 */
using System.Collections.Generic;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBalancingEffectsParser
	{
		List<EffectSettingsBase> Parse(BoardBalancingModel boardBalancingModel);
	}
}
