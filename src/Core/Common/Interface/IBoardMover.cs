/*
 * Updatable board tile with Init and a scheduled move-map update.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardMover : IBoardTile, IUpdatable
	{
		void Init();

		void ScheduleMoveMapUpdate();
	}
}
