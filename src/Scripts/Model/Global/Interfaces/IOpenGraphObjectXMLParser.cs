/*
 * Turns an XML element into a list of Open Graph object records.
 */
using System.Collections.Generic;
using System.Xml.Linq;

public interface IOpenGraphObjectXMLParser {

	List<OpenGraphObjectVO> Parse(XElement source);
}
