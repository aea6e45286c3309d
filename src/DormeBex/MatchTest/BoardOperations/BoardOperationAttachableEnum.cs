public enum BoardOperationAttachableEnum
{
	BalancingPiece,
	Color,
	Group,
	Sound
}
