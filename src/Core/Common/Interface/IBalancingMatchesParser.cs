/*
 * Builds the list of match tests from a board balancing model.
 */
using System.Collections.Generic;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBalancingMatchesParser
	{
		List<MatchTestBase> Parse(BoardBalancingModel boardBalancingModel);
	}
}
