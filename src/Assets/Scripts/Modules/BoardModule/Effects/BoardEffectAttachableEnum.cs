public enum BoardEffectAttachableEnum
{
	LineEffectOrientation,
	BombEffectRadius,
	BombEffectSecondary,
	MergePieceList,
	SpreadPositionsList,
	CollectDestination,
	CollectDuration,
	DestroyPositionsList,
	ShuffleOperationList
}
