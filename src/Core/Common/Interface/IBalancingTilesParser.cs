/*
 * Reads balancing tile entries from an XML element into a list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBalancingTilesParser
	{
		List<BalancingTileVO> Parse(XElement source);
	}
}
