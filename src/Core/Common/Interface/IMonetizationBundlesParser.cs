/*
 * Reads monetization bundles from an XML element into a list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IMonetizationBundlesParser
	{
		List<MonetizationBundleVO> Parse(XElement source);
	}
}
