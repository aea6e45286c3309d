/*
 * Updatable holder of the current board state with per-state retain counts; Retain and Release
 * pair up per state, and GetRetainCount reports the count.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardStateManager : IUpdatable
	{
		BoardStateEnum CurrentState { get; set; }

		bool IdleConditionsMet { get; }

		bool ReevaluateGoals { get; set; }

		void Retain(BoardStateEnum state);

		void Release(BoardStateEnum state);

		int GetRetainCount(BoardStateEnum state);
	}
}
