/*
 * Reads balancing shape definitions from a file given by name.
 */
using System.Collections.Generic;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBalancingShapesParser
	{
		List<BalancingDefinitionsShapeVO> Parse(string fileName);
	}
}
