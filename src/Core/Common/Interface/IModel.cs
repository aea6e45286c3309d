/*
 * Base model contract with a single Reset.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IModel
	{
		void Reset();
	}
}
