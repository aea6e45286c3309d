/*
 * Single entry point that loads episode data.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IEpisodeLoader
	{
		void LoadData();
	}
}
