/*
 * Parses an XML element into a caller-supplied AnimationsContainer, filling it rather than
 * returning a result.
 */
using System.Xml.Linq;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IAnimationsParser
	{
		void Parse(XElement source, AnimationsContainer container);
	}
}
