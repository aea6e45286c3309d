/*
 * Reads monetization items from an XML element into a list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IMonetizationItemsParser
	{
		List<MonetizationItemVO> Parse(XElement source);
	}
}
