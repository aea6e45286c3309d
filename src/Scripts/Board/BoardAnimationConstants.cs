/// <summary>
/// Central timing values for board animations, effects, hints and shuffles. The first group is
/// const, so its values are compiled into every place that uses them. The second group is static
/// fields, which code can read and change while the game runs.
/// </summary>
public static class BoardAnimationConstants
{
	public const float MoveCreatureEffectDuration = 0.2f;
	public const float MoveCreatureWildCardEffectDuration = 0.3f;
	public const float MoveCreatureTemporalLockStartDelay = 0.5f;
	public const float MoveCreatureTemporalLockStepDelay = 0.1f;
	public const float CollectPieceFlyEffectDuration = 2;
	public const float CollectPieceFlyDuration = 1f;
	public const float CollectPieceFlyDestroyDuration = 0.9334769f;
	public const float CollectPieceCollectDuration = 0.833f;
	public const float MatchTemporalLockDuration = 0.2f;
	public const float BoardEffectTemporalLockDuration = 0.2f;
	public const float LineBoardEffectTemporalLockDuration = 0.55f;
	public const float HintDelayBeforeFirstMatch = 4.944f;
	public const float HintDelayAfterSettling = 2.8f;
	public const float HintDelayAfterInvalidMove = 2.8f;
	public const float ShuffleDuration = 1.7f;
	public const float MergeBoardEffectDuration = 0.2f;
	public const float MergeAnimationDuration = 0.433f;
	public const float TargetingBoardEffectDuration = 1f;
	public const float TargetingBoardEffectDelay = 0.1f;
	public const float SwitchDuration = 0.2f;
	public const float SpreadDustEffectDuration = 0.5f;

	/// <summary>
	/// These static fields can be reassigned at runtime, and code that reads them sees the new
	/// value. ActionStepDuration starts at zero.
	/// </summary>
	public static float ActionStepDuration = 0f;
	public static float ColorEffectPieceSelectionDelay = 0.1f;
	public static float ColorEffectPieceActivationDelay = 0.1f;
	public static float ColorEffectBeamDuration = 0.8f;
	public static float ColorEffectShockwaveDuration = 0.3f;
	public static float ColoringEffectParticleDuration = 1f;
	public static float LineMovementStepDelay = 0.05f;
	public static float LinePieceRemoveStepDelay = 0.13f;
	public static float ClearBoardStartDelay = 2.9997692f;
	public static float ClearBoardStepDelay = 0.13f;
	public static float LineBombComboFirstDelay = 0.4f;
	public static float LineBombComboSecondDelay = 1.4f;
	public static float LastHurrahStepDelay = 0.13f;
	public static float LastHurrahStepDuration = 1f;
	public static float LastHurrahActivationDelay = 0.1f;
}
