/*
 * Handles a player swap of two pieces. It checks the request, animates both pieces into each
 * other's place, runs combo and match processing, and then either counts the move or swaps the
 * pieces back as invalid. A Swap booster in use bypasses the interaction lock and the move
 * counters and is used up at the end. The SwitchingPieces board state is retained while the swap
 * runs and released in CompleteSwitchCommand, and the pair is stored on the board model until
 * then.
 */
using System;
using strange.extensions.command.impl;
using UnityEngine;
using DG.Tweening;

public class SwitchPiecesCommand : Command
{
    private BoardDirectionEnum _switchDirection;
	private bool _switchBooster;

	[Inject] public BoardDataModel BoardDataModel { get; set; }
	[Inject] public SwitchPiecesVO SwitchPieces { get; set; }
	[Inject] public MovesChangedSignal MovesChangedSignal { get; set; }
	[Inject] public IMatchSystem MatchSystem { get; set; }
	[Inject] public OnSwitchCompleteSignal OnSwitchCompleteSignal { get; set; }
	[Inject] public IComboEffectManager ComboEffectManager { get; set; }
	[Inject] public IBoostersManager BoostersManager { get; set; }
	[Inject] public IScoreSystem ScoreSystem { get; set; }
	[Inject] public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }
	[Inject] public IBoardOperationFactory BoardOperationFactory { get; set; }
    [Inject] public BoardEntityFactory BoardEntityFactory { get; set; }
    [Inject] public IBoardStateManager BoardStateManager { get; set; }
    [Inject] public ICreatureManager CreatureManager { get; set; }

    private BoardVO boardVo { get { return BoardDataModel.BoardVo; } }

    public override void Execute()
	{
	    // Swap booster mode is captured once here and reused by the later callbacks.
	    _switchBooster = BoardDataModel.CurrentState == BoardStateEnum.UsingBooster && BoostersManager.ActiveBooster == BoosterKindEnum.Swap;
        // Booster swaps go ahead even when interaction is disabled.
        if (!BoardDataModel.InteractionEnabled && !_switchBooster)
			return;

        ScoreSystem.ResetCount();

        if (SwitchPieces.SwitchedPiece == null || SwitchPieces.RelatedPiece == null)
		    return;
	    if (SwitchPieces.SwitchedPiece.HasLock || SwitchPieces.RelatedPiece.HasLock)
		    return;

		// wildcard combos
		if (IsWildcardCombo(SwitchPieces.SwitchedPiece, SwitchPieces.RelatedPiece))
		{
			// An uncharged creature swapped onto a power piece skips the animation and goes
			// straight to combo and match processing.
			BoardStateManager.Retain(BoardStateEnum.SwitchingPieces);
			OnSwitchComplete();
		}
		else if (IsSwitchingPosible(SwitchPieces.SwitchedPiece, SwitchPieces.RelatedPiece))
		{
		    if (!_switchBooster)
		    {
		        BoardDataModel.CurrentState = BoardStateEnum.SwitchingPieces;
		    }
		    // The state is retained in both branches before any callback can reach the Release in
		    // CompleteSwitchCommand; when neither branch applies, nothing is retained or
		    // dispatched.
		    BoardStateManager.Retain(BoardStateEnum.SwitchingPieces);

            // The direction is the switched position minus the related position, turned into a
            // direction value that picks the glow clip.
            Point direction = SwitchPieces.SwitchedPiece.Position - SwitchPieces.RelatedPiece.Position;
			_switchDirection = BoardDirectionEnumHelper.GetEnumByPoint(direction);
			ProduceMatchGlowEffect(SwitchPieces.SwitchedPiece.Position, _switchDirection, valid: true);
			DoSwitch(OnSwitchComplete);
			PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_Move"));
		}
	}

    private void ProduceMatchGlowEffect(Point oirigin, BoardDirectionEnum direction, bool valid)
    {
        // None has no glow clip, so no effect is made.
        if (direction == BoardDirectionEnum.None)
            return;

        string clip = String.Empty;
        // The enum's byte value indexes the glow clip arrays.
        int dir = (byte) direction;

        if (valid)
        {
            clip = BoardConstants.ValidGlows[dir];
        }
        else
        {
            clip = BoardConstants.InvalidGlows[dir];
        }
        
        GameObject effectEntity = BoardEntityFactory.CreateEffect("Board/Effects/MatchGlowEffect");
        BoardEntityFactory.ProduceAnimationEffectComponent(effectEntity, oirigin, clip, PieceColorEnum.None);
    }

    private void DoSwitch(TweenCallback onCompleteAction)
	{
		BoardDataModel.SwitchPieces = SwitchPieces;

	    // Screen vectors are captured before the logical positions are swapped, so each tween
	    // targets the other piece's old place.
	    Vector2 switchedPiecePosition = SwitchPieces.SwitchedPiece.PositionVector;
	    Vector2 relatedPiecePosition = SwitchPieces.RelatedPiece.PositionVector;

	    Point switchedPiecePointPosition = SwitchPieces.SwitchedPiece.Position;
	    Point relatedPiecePointPosition = SwitchPieces.RelatedPiece.Position;

	    // Logical positions swap at once; only the visual vectors animate. Calling DoSwitch a
	    // second time swaps them back, which is how an invalid move is undone.
	    SwitchPieces.SwitchedPiece.Position = relatedPiecePointPosition;
	    SwitchPieces.RelatedPiece.Position = switchedPiecePointPosition;

	    Ease ease = Ease.InOutQuad;
		DOTween.To
		(
			() => SwitchPieces.SwitchedPiece.PositionVector,
			vec => SwitchPieces.SwitchedPiece.PositionVector = vec,
			to: relatedPiecePosition,
			duration: 0.2f
		).SetEase(ease);
		// Both tweens last 0.2 seconds, so the callback on this second tween fires when both
		// pieces have arrived.
		DOTween.To
		(
			() => SwitchPieces.RelatedPiece.PositionVector,
			vec => SwitchPieces.RelatedPiece.PositionVector = vec,
			to: switchedPiecePosition,
			duration: 0.2f
		).SetEase(ease).OnComplete(onCompleteAction);
	}

	private bool IsSwitchingPosible(BoardPieceVO switchedPiece, BoardPieceVO relatedPiece)
	{
	    // A creature piece can be switched only while the creature is not charged; both pieces
	    // must also be Switchable.
	    bool switchableCreature = switchedPiece.BalancingPieceVo.PieceType != PieceTypeEnum.CreaturePiece || !CreatureManager.Charged;
	    return switchedPiece.BalancingPieceVo.Switchable && relatedPiece.BalancingPieceVo.Switchable && switchableCreature;
	}

    private bool IsWildcardCombo(BoardPieceVO switchedPiece, BoardPieceVO relatedPiece)
    {
        return switchedPiece.BalancingPieceVo.Group == PieceGroupEnum.CreaturePiece && !CreatureManager.Charged &&
                relatedPiece.BalancingPieceVo.IsPowerPiece();
    }

    private void OnSwitchComplete()
	{
        // The piece cache is updated first so that combo and match processing see the pieces at
        // their new tiles.
        UpdatePiecesPositionsOnBoard();

        ComboEffectManager.ProcessSwitch(SwitchPieces);
		// The |= keeps Valid true if it was already set; otherwise it becomes true when at least
		// one match was processed.
		SwitchPieces.Valid |= MatchSystem.ProcessMatches() > 0;
		if (!SwitchPieces.Valid && !CheatConstants.IllegalMovementsEnabled && !_switchBooster)
		{
			BoardDataModel.MovesInvalid++;
			PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_MoveInvalid"));
			ProduceMatchGlowEffect(SwitchPieces.SwitchedPiece.Position, _switchDirection, valid: false);
			// Swaps the pieces back, then refreshes the cache again for the restored positions.
			DoSwitch(() =>
			{
				UpdatePiecesPositionsOnBoard();
				CompleteSwitchCommand();
			});
		}
		else
		{
            // Booster swaps and cheat moves are not counted as player moves, but the moves changed
            // signal still fires.
            if (!_switchBooster && !CheatConstants.IllegalMovementsEnabled)
            {
                BoardDataModel.MovesMadeByPlayer++;
            }
            
		    MovesChangedSignal.Dispatch();
		    CompleteSwitchCommand();
        }
    }

    private void UpdatePiecesPositionsOnBoard()
    {
        boardVo.UpdatePieceCache(SwitchPieces.SwitchedPiece);
        boardVo.UpdatePieceCache(SwitchPieces.RelatedPiece);
    }

    private void CompleteSwitchCommand()
    {
        // The booster is used up only when the swap finishes, whether it was valid or reverted.
        if (_switchBooster)
        {
            BoostersManager.UseBooser(BoosterKindEnum.Swap);
        }

        BoardStateManager.Release(BoardStateEnum.SwitchingPieces);
        OnSwitchCompleteSignal.Dispatch(SwitchPieces);
        // Cleared last, so listeners of the complete signal still find the pair on the model.
        BoardDataModel.SwitchPieces = null;
    }       
}
