/*
 * Turns an XML element into Open Graph objects, one for each direct child in document order. It
 * reads the fid, name and count attributes into FacebookId, Name and Number.
 */
using System.Xml.Linq;
using System.Collections.Generic;

public class OpenGraphObjectXMLParser : IOpenGraphObjectXMLParser {

	public OpenGraphObjectXMLParser() {}

	public List<OpenGraphObjectVO> Parse ( XElement source )
	{
		List<OpenGraphObjectVO> graphObjects = new List<OpenGraphObjectVO>();

		// Only direct children are read; elements nested deeper are not visited.
		IEnumerable<XElement> models = source.Elements();
		foreach (XElement model in models)
		{
			OpenGraphObjectVO graphObject = parseGraphObject(model);
			graphObjects.Add(graphObject);
		}

		return graphObjects;
	}

	private OpenGraphObjectVO parseGraphObject ( XElement element )
	{
		OpenGraphObjectVO graphObject = new OpenGraphObjectVO();
		graphObject.FacebookId = element.GetAttribute<string>("fid");
		graphObject.Name = element.GetAttribute<string>("name");
		graphObject.Number = element.GetAttribute<int>("count");
		return graphObject;
	}

}
