/// <summary>
/// Piece animation clips with fixed values; None is -1 and the rest run 0 to 14.
/// </summary>
public enum PieceAnimationClip
{
	None = -1,
	Idle = 0,
	Destroy = 1,
	DestroyLayer = 2,
	DestroyImmediate = 3,
	HintWiggle = 4,
	HintMoveRight = 5,
	HintMoveUp = 6,
	HintMoveLeft = 7,
	HintMoveDown = 8,
	Collect = 9,
	Fly = 10,
	Highlight = 11,
	Fizzing = 12,
	Loop = 13,
	Spawn = 14
}
