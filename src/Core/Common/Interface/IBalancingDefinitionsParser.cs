/*
 * Turns a file name into a parsed BalancingDefinitionsVO.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBalancingDefinitionsParser
	{
		BalancingDefinitionsVO Parse(string fileName);
	}
}
