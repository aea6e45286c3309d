/*
 * Parses level content that is supplied as text.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface ILevelParser
	{
		void Parse(string text);
	}
}
