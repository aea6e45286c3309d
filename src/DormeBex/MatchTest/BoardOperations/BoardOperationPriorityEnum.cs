// BoardOperationStack runs its operations in ascending order: the attached operations are gathered
// while the piece is still on its tile, before the default operations (None) destroy it.
public enum BoardOperationPriorityEnum
{
	GetAttachedOperations = -1,
	None = 0,
	SpreadWaterOperation = 1
}
