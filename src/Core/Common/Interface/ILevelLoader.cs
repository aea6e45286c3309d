/*
 * Single entry point that loads a level.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface ILevelLoader
	{
		void LoadLevel();
	}
}
