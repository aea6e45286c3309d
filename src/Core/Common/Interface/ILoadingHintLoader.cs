/*
 * Loads and returns hint data.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface ILoadingHintLoader
	{
		HintDataVo LoadHintData();
	}
}
