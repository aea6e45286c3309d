/*
 * Turns a monetization XML element into a list of bundle records. Parse takes the first bundles
 * child of the source and hands each bundle element to ParseItem. ParseItem reads the id, cost and
 * name attributes and decodes the items attribute through parseJsonList. The items attribute holds
 * JSON written with single quotes, so ParseItem swaps them for double quotes before MiniJSON reads
 * it.
 */
namespace Pz.Common.Parser.Monetization
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using Facebook.MiniJSON;

	/// <summary>
	///Parser specialised in parsing the monetization bundles data from the XML.
	/// </summary>
	public class MonetizationBundlesParser : IMonetizationBundlesParser
	{
		public List<MonetizationBundleVO> Parse(XElement source)
		{
			IEnumerable<XElement> bundlesContainerNode = source.Elements("bundles");

			List<MonetizationBundleVO> parsedResult = new List<MonetizationBundleVO>();

			if (bundlesContainerNode.Any())
			{
				// Only the first bundles element is read and any later ones are ignored; with
				// none, the result is an empty list.
				IEnumerable<XElement> monetizationBundlesNode = bundlesContainerNode.ElementAt(0).Elements("bundle");

				foreach (XElement monetizationBundlesSource in monetizationBundlesNode)
				{
					MonetizationBundleVO monetizationItemVO = ParseItem(monetizationBundlesSource);
					parsedResult.Add(monetizationItemVO);
				}
			}

			return parsedResult;
		}

		public MonetizationBundleVO ParseItem(XElement source)
		{
			MonetizationBundleVO itemVO = new MonetizationBundleVO();

            itemVO.Id = XMLParseUtil.GetAttribute(source, "id", 0);
			string itemsString = XMLParseUtil.GetAttribute(source, "items", string.Empty);
			// MiniJSON needs double quotes, so [{'id':3,'amount':2}] becomes
			// [{"id":3,"amount":2}], which parseJsonList turns into one descriptor with id 3 and
			// amount 2.
			itemsString = itemsString.Replace('\'', '"');
			itemVO.Items = parseJsonList(itemsString);
            itemVO.CostNpu = XMLParseUtil.GetAttribute(source, "hcCostNPU", 0);
            itemVO.CostPu = XMLParseUtil.GetAttribute(source, "hcCostPU", 0);
			itemVO.Name = XMLParseUtil.GetAttribute<string>(source, "name", null);

			return itemVO;
		}

		private List<MonetizationItemDescriptorVO> parseJsonList(string json)
		{
			List<MonetizationItemDescriptorVO> result = new List<MonetizationItemDescriptorVO>();
			// Expects a JSON array of objects, each with id and amount keys; Convert.ToInt32
			// converts whatever boxed numeric type MiniJSON returns for each value.
			var objs = (List<object>)Json.Deserialize(json);
			foreach (var obj in objs)
			{
				var itemDesc = (IDictionary<string, object>)obj;
				result.Add(new MonetizationItemDescriptorVO(Convert.ToInt32(itemDesc["id"]),
					Convert.ToInt32(itemDesc["amount"])));
			}
			return result;
		}
	}
}
