/*
 * Turns a monetization XML element into a list of hard-currency option records, the same way the
 * bundle parser does: the first hcOptions child is read, and ParseItem builds one record from each
 * hcOption element.
 */
namespace Pz.Common.Parser.Monetization
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	/// <summary>
	///Parser specialised in parsing the monetization items data from the XML.
	/// </summary>
	public class MonetizationItemsParser : IMonetizationItemsParser
	{
		public List<MonetizationItemVO> Parse(XElement source)
		{
			IEnumerable<XElement> sourceNode = source.Elements("hcOptions");

			List<MonetizationItemVO> result = new List<MonetizationItemVO>();

			if (sourceNode.Any())
			{
				IEnumerable<XElement> monetizationItemNodes = sourceNode.ElementAt(0).Elements("hcOption");

				foreach (XElement monetizationItemSource in monetizationItemNodes)
				{
					MonetizationItemVO itemVO = ParseItem(monetizationItemSource);
					result.Add(itemVO);
				}
			}

			return result;
		}

		/// <summary>
		/// Builds a MonetizationBoosterVO from the id, name and type attributes, passing 0 or null
		/// as the fallback value for each one.
		/// </summary>
		public MonetizationBoosterVO ParseItem(XElement source)
		{
			return new MonetizationBoosterVO
			{
				Id = XMLParseUtil.GetAttribute(source, "id", 0),
				Name = XMLParseUtil.GetAttribute<string>(source, "name", null),
			    Type = XMLParseUtil.GetAttribute<string>(source, "type", null)
			};
		}
	}
}
