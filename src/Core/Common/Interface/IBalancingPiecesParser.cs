/*
 * Reads balancing piece entries from an XML element into a list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBalancingPiecesParser
	{
		List<BalancingPieceVO> Parse(XElement source);
	}
}
