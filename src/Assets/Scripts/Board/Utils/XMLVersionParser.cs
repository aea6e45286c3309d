using System.Xml.Linq;

namespace GameplayFramework.Config
{
	public static class XMLVersionParser
	{
		/// <summary>
		/// The version attribute of a definitions file's root; null when it has none.
		/// </summary>
		public static string ParseXMLVersion(XElement root)
		{
			return XMLParseUtil.GetAttribute<string>(root, "version", null);
		}
	}
}
