/*
 * Executable board step that carries a priority.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardOperation
	{
		BoardOperationPriorityEnum Priority { get; }

		void Execute();
	}
}
