/*
 * Reads dialog trigger entries from an XML root into a list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IDialogTriggersParser
	{
		List<DialogTriggerDialogVO> Parse(XElement root);
	}
}
